/*
 * Wires the level-failed dialog. A touch-down on either button plays this object's AudioSource. A
 * touch-up on Main Menu loads MainMenu3D, and a touch-up on Retry reloads the loaded scene, which
 * leaves the static current level unchanged.
 */
using UnityEngine;

public class LevelFailedClickListener : MonoBehaviour {

    public GameObject MainMenuBtn;
    public GameObject RetryBtn;

	// Use this for initialization
	void Start () {
        MainMenuBtn.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuBtnClickListener;
        MainMenuBtn.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuBtnUpClickListener;


        RetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryBtnClickListener;
        RetryBtn.GetComponent<DialogButton>().TouchUp_Click_Event += RetryBtnUpClickListener;
	}

    void MainMenuBtnClickListener(GameObject sender)
    {
        audio.Play();
    }

    void MainMenuBtnUpClickListener(GameObject sender)
    {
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
}
