/*
 * Wraps the Facebook Unity SDK behind one instance reachable through Ins. On Android, Awake
 * initialises the SDK or, if it is already initialised, logs an app activation. ShareLink posts
 * AndroidAppLink, first calling LoginFacebook with read permissions when no user is logged in, and
 * ShareCallback logs the outcome. OnHideUnity freezes game time while the SDK's UI covers the
 * game. InviteFriend reads the player's friends through the Graph API into Text objects under a
 * "Grid" object, then opens an app invite whose result goes to HandleResult.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.UI;

public class FacebookController : MonoBehaviour
{
    /// <summary>
    /// Each instance's Awake overwrites this, so the last instance awakened is the one stored.
    /// </summary>
    public static FacebookController Ins;
    public string AndroidAppLink = "https://play.google.com/store/apps/details?id=com.dranevex.contrarambo.metallslug";
    // Awake function from Unity's MonoBehavior
    void Awake()
    {
        Ins = this;
        // On any other platform the SDK is never initialised or activated here.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!FB.IsInitialized)
            {
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                FB.ActivateApp();
            }
        }
    }

    void DeepLinkCallback(IAppLinkResult result)
    {
        if (!String.IsNullOrEmpty(result.Url))
        {
            // The Uri constructor throws on a malformed URL. Only the query part is searched, and
            // IndexOf returns -1 when request_ids is absent.
            Uri uri = new Uri(result.Url);
            String query = uri.Query;
            int index = query.IndexOf("request_ids");
            if (index != -1)
            {
            }
        }
    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
            //    Just Activate App if it is install
            
            FB.ActivateApp();
        }
        else
        {
            
        }
    }

    /// <summary>
    /// Passed to FB.Init as the hide-Unity callback. A timeScale of 0 stops time-scaled movement
    /// while the SDK's UI is shown, and 1 restores normal speed.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    void LoginFacebook()
    {
        // These are the read permissions asked for at login; AuthCallback logs the ones the token
        // actually carries.
        var perms = new List<string>() { "public_profile","email", "user_friends" };
        FB.LogInWithReadPermissions(perms, AuthCallback);
    }

    private void AuthCallback(ILoginResult result)
    {
        // Tests the global login state, not the result object. On success it logs the user id and
        // then each granted permission.
        if (FB.IsLoggedIn)
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            Debug.Log(token.UserId);
            foreach (string perm in token.Permissions)
            {
                Debug.Log(perm);
            }
        }
        else
        {

        }
    }
    public void ShareLink()
    {
        FacebookDelegate<IShareResult> callback;
        // When a user is already logged in, the link is shared at once with an empty title, an
        // empty description and no image.
        if (FB.IsLoggedIn)
        {
            callback = ShareCallback;
            FB.ShareLink(
            new Uri(AndroidAppLink),
            string.Empty,
            string.Empty,
            null,
            callback);
        }
        else
        {
            // Login completes through AuthCallback. This branch shares only if FB.IsLoggedIn is
            // already true when it is checked straight after the request.
            LoginFacebook();
            if (FB.IsLoggedIn)
            {
                callback = ShareCallback;


                FB.ShareLink(
            new Uri(AndroidAppLink),
            string.Empty,
            string.Empty,
            null,
            callback);
            }
            else
            {
                
            }
        }
    }

    private void ShareCallback(IShareResult result)
    {
        // A cancelled share and an error are handled the same way; a non-empty PostId marks a
        // completed post.
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            Debug.Log(result.PostId);
        }
        else
        {

        }
    }
    void InviteFriend()
    {
        // Each entry in the result list becomes a new GameObject whose Text shows that entry's
        // ToString, parented under the object named Grid.
        FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, delegate (IGraphResult result)
        {
            foreach (object name in result.ResultList)
            {
                GameObject go = new GameObject();
                go.transform.parent = GameObject.Find("Grid").transform;
                go.AddComponent<Text>().text = name.ToString();
            }
        });
        // Feed mode is set for later share dialogs before the invite opens.
        FB.Mobile.ShareDialogMode = ShareDialogMode.FEED;
        FacebookDelegate<IAppInviteResult> appInviteCallback = HandleResult;
        FB.Mobile.AppInvite(new Uri("https://fb.me/APP_LINK_ID"), null, appInviteCallback);
    }
    void Callback(IGraphResult result)
    {

    }
    /// <summary>
    /// Returns early on null; otherwise it tests error, then cancellation, then raw result, in that
    /// order.
    /// </summary>
    protected void HandleResult(IResult result)
    {
        if (result == null)
        {
           
            return;
        }

        if (!String.IsNullOrEmpty(result.Error))
        {

        }
        else if (result.Cancelled)
        {

        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {

        }
    }
}
