/*
 * Wires the game-over dialog's main menu and resume buttons. A touch-down on either one plays the
 * click sound through the AudioScript on the HudCamera object, and a touch-up leaves the screen.
 * Main menu unpauses and loads MainMenu3D. Resume clears the pause and horse-dead flags, resets
 * the score, swaps the game-over object for the controls and reloads the current scene.
 */
using UnityEngine;

public class GameOverButtons : MonoBehaviour {
    public GameObject MainMenuButton;
    public GameObject ResumeButton;
    public GameObject GameoverObj;
    public GameObject Controls;

    AudioScript mAudioScript;
	// Use this for initialization
	void Start () 
    {
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        if (MainMenuButton != null)
        {
            MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
            MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        }

        if (ResumeButton != null)
        {
            ResumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += RestartClickListener;
            ResumeButton.GetComponent<DialogButton>().TouchUp_Click_Event += RestartUpClickListener;
        }
	}

    void MainMenuClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void MainMenuUpClickListener(GameObject sender)
    {
        StaticVariables.game_Pause = false;

        Application.LoadLevel("MainMenu3D");
    }

    void RestartClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void RestartUpClickListener(GameObject sender)
    {
        
        StaticVariables.game_Pause = false;
        StaticVariables.isHorseDead = false;

        GameoverObj.SetActive(false);
        Controls.SetActive(true);
        // The score is static, so it would carry over into the reloaded scene if it were not
        // zeroed here.
        StaticVariables.mScore = 0;
        Application.LoadLevel(Application.loadedLevel);
    }
}
