/*
 * Reports a screen view to GA.Ins each time the object is enabled, taking the screen name from the
 * sceanName value set on the component.
 */
using UnityEngine;

public class GaSceans : MonoBehaviour {

    public enum NameSceans { Home, MapLevel, GamePlay, Win, Lose}

    public NameSceans sceanName;
    string _Text;
	// Use this for initialization
	void OnEnable () {
        // Every case checks GA.Ins for null first, so nothing is logged when that instance is
        // missing. MapLevel, GamePlay, Win and Lose each log their own name.
        switch (sceanName)
        {
            case NameSceans.Home:
                if (GA.Ins != null)
                {
                    // The Home screen name comes from Decrypt.DecryptString and is printed to the
                    // console before it is logged.
                    _Text = Decrypt.DecryptString("");
                    print(_Text);
                    GA.Ins.LogScreen(_Text);
                }
                break;
            case NameSceans.MapLevel:
                if (GA.Ins != null)
                {
                    GA.Ins.LogScreen("MapLevel");
                }
                break;
            case NameSceans.GamePlay:
                if (GA.Ins != null)
                {
                    GA.Ins.LogScreen("GamePlay");
                }
                break;
            case NameSceans.Win:
                if (GA.Ins != null)
                {
                    GA.Ins.LogScreen("Win");
                }
                break;
            case NameSceans.Lose:
                if (GA.Ins != null)
                {
                    GA.Ins.LogScreen("Lose");
                }
                break;
            default:
                break;
        }
        
    }
	

}
