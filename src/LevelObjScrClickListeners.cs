/*
 * Level objective screen. Start freezes time, hides the player's controls and shows the level
 * number and this level's score; the OK button restores time and hides the screen before moving on
 * to the next step.
 */
using UnityEngine;

public class LevelObjScrClickListeners : MonoBehaviour {
    public TextMesh scoreText;
    public TextMesh LevelNo_text;
    GameController gamecontroller;
    public GameObject OkButton;
    ClickListeners clickListener;

    // Use this for initialization
    void Start () {
         OkButton.GetComponent<DialogButton>().TouchUp_Click_Event += OkBtnClickListener;
         gamecontroller = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
         clickListener =  GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
         clickListener.Controls.SetActive(false);
        // A time scale of 0 stops scaled time until OkBtnClickListener sets it back to 1.
        Time.timeScale = 0.0f;
        UpdateValues();
    }

    void OnEnable() 
    {
     }

    void UpdateValues()  
      {
        // CurrentLevel counts from zero here, so level 0 displays as 1.
        LevelNo_text.text= (GameController.CurrentLevel +1)+"";
        scoreText.text = gamecontroller.GetScore_currentLevel() + "";
    }
   
    void OkBtnClickListener(GameObject sender)
    {
        Time.timeScale = 1.0f;
        this.gameObject.SetActive(false);
        // A level with a time limit shows the time challenge, whose OK enables the controls.
        if (gamecontroller.Get_TimeLimit() > 0)
            clickListener.timeChallengeHelpScreen.SetActive(true);
        else
            clickListener.EnableContols(); 
    }
}
