// A plain stand-in for the Facebook SDK (sign-in and sharing): a local user signs in at once, shared
// links are kept, and Graph API calls and app invites answer with an empty result.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
	public delegate void FacebookDelegate<T> (T result) where T : IResult;

	public enum HttpMethod { GET, POST, DELETE }

	public enum ShareDialogMode { AUTOMATIC, NATIVE, WEB, FEED }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	public interface IGraphResult : IResult
	{
		IList<object> ResultList { get; }
	}

	public interface IAppLinkResult : IResult
	{
		string Url { get; }
	}

	public interface IAppInviteResult : IResult
	{
	}

	class Result : ILoginResult, IShareResult, IGraphResult, IAppLinkResult, IAppInviteResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public string PostId { get; set; }
		public IList<object> ResultList { get; } = new List<object> ();
		public string Url { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; private set; }
		public string UserId { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		internal static void SignIn (IEnumerable<string> permissions)
		{
			CurrentAccessToken = new AccessToken { UserId = "local-user", Permissions = new List<string> (permissions) };
		}
	}

	public static class FB
	{
		public static bool IsInitialized { get; private set; }
		public static bool AppActivated { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }
		public static readonly List<Uri> SharedLinks = new List<Uri> ();

		public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
		{
			IsInitialized = true;
			// onInitComplete runs before Init returns and onHideUnity is never called here,
			// whereas in the SDK initialisation completes later.
			onInitComplete ();
		}

		public static void ActivateApp ()
		{
			AppActivated = true;
		}

		public static void LogInWithReadPermissions (IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
		{
			// Signs in at once as "local-user" with no login dialog and never a cancel or error,
			// unlike the SDK.
			AccessToken.SignIn (permissions);
			callback (new Result ());
		}

		public static void ShareLink (Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			SharedLinks.Add (contentURL);
			callback (new Result { PostId = AccessToken.CurrentAccessToken.UserId + "_" + SharedLinks.Count });
		}

		public static void API (string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
		{
			// Answers with an empty result without reaching the Graph API.
			callback (new Result ());
		}

		public static class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }

			public static void AppInvite (Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
			{
				callback (new Result ());
			}
		}
	}
}
