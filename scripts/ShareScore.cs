/*
 * A share button: pressing it sets the Pressed animation flag and opens a Twitter or Facebook
 * share page in the browser with the current score in the post text; releasing it clears the flag.
 */
using UnityEngine;

[System.Serializable]
public class ShareScore : MonoBehaviour {
    public bool isTwitter;
    private Animator anim;

    public void Start()
    {
        anim = GetComponent<Animator> ();
    }

    public void OnMouseDown () {
        anim.SetBool("Pressed", true);
        // isTwitter chooses which page opens; in both cases ConstantData.Score is placed as text
        // inside the URL.
        if(isTwitter)
            Application.OpenURL ("https://twitter.com/intent/tweet?text=Played%20MagneBot%20(https://play.google.com/store/apps/details?id=com.EvnoLin.MagneBot)%20and%20scored%20" + ConstantData.Score + "!!%20%23MagneBot");
        else
            Application.OpenURL ("https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=http%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails?id=com.EvnoLin.MagneBot&name=MagneBot&description=Played+MagneBot+and+scored+" + ConstantData.Score + "!!&redirect_uri=http://facebook.com/");
    }

    public void OnMouseUp()
    {
        anim.SetBool("Pressed", false);
    }
}
