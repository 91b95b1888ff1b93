/*
 * Hooks the home button: touch-down plays the click sound through the AudioScript on the Main
 * Camera object, and touch-up loads the MainMenu3D scene. If no button is assigned, nothing is
 * hooked.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

    public GameObject HomeButtonObject;


    AudioScript mAudioScript;

	// Use this for initialization
	void Start () {
        mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
        if (HomeButtonObject != null)
        {
            HomeButtonObject.GetComponent<DialogButton>().TouchDown_Click_Event += HomeClickListener;
            HomeButtonObject.GetComponent<DialogButton>().TouchUp_Click_Event += HomeUpClickListener;            
        }
	}

    void HomeClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void HomeUpClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenu3D");   
    }
}
