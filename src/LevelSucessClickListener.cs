/*
 * Wires the level-success dialog's main menu, retry and next buttons, each of which plays this
 * object's AudioSource on touch-down. Main Menu first advances and unlocks the next level through
 * GotoNextLevel(true), then loads MainMenu3D. Retry reloads the scene, and Next reloads it only if
 * GotoNextLevel moved the level on. The next button is hidden on level 19, the highest level
 * GotoNextLevel reaches.
 */
using UnityEngine;

public class LevelSucessClickListener : MonoBehaviour {

    public GameObject MainMenuBtn;
    public GameObject RetryBtn;
    public GameObject NextBtn;
    GameController gameController;
	// Use this for initialization
	void Start () 
    {
        MainMenuBtn.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuBtnClickListener;
        MainMenuBtn.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuBtnUpClickListener;


        RetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryBtnClickListener;
        RetryBtn.GetComponent<DialogButton>().TouchUp_Click_Event += RetryBtnUpClickListener;

        NextBtn.GetComponent<DialogButton>().TouchDown_Click_Event += NextBtnClickListener;
        NextBtn.GetComponent<DialogButton>().TouchUp_Click_Event += NextBtnUpClickListener;

        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        if (GameController.CurrentLevel == 19)
        {
            NextBtn.SetActive(false);
        }
        else
        {
           
        }
	}

    void MainMenuBtnClickListener(GameObject sender)
    {
        audio.Play();
    }

    void MainMenuBtnUpClickListener(GameObject sender)
    {
        gameController.GotoNextLevel(true);
        Application.LoadLevel("MainMenu3D");
    }

    void RetryBtnClickListener(GameObject sender)
    {
        audio.Play();
    }

    void RetryBtnUpClickListener(GameObject sender)
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    void NextBtnClickListener(GameObject sender)
    {
        audio.Play();
    }

    void NextBtnUpClickListener(GameObject sender)
    {
        // GotoNextLevel returns false at level 19 or when the current level is above the unlocked
        // one, and then nothing loads.
        if (gameController.GotoNextLevel(true))
            Application.LoadLevel(Application.loadedLevel);
    }
}
