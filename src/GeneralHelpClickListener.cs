/*
 * Runs the help screens with the game frozen: enabling the object sets the time scale to 0 and
 * shows one help item, and each OK press either steps to the next item or closes. The static
 * HelpDisplay_count stays 0 until the first full run has closed, so later enables skip the
 * step-through: endless mode shows only item 3, and quest mode closes at once. Closing restores
 * the controls, sets the time scale back to 1 and, in quest mode, opens the level objective
 * screen.
 */
using UnityEngine;

public class GeneralHelpClickListener : MonoBehaviour {

    public GameObject OkButton;
    public GameObject highScoreImg;
    public TextMesh HightScore_Text;
    public GameObject[] Help_Stuffs;
    ClickListeners clickListener;
    int indexNo;
    static int HelpDisplay_count = 0;
    // Use this for initialization
    void Awake()
    {
        clickListener = GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
    }
	void Start () 
    {
        OkButton.GetComponent<DialogButton>().TouchUp_Click_Event += OkBtnClickListener;
	}

    void OnEnable() 
    {
        Time.timeScale = 0;
       
        if (HelpDisplay_count == 0)
        {
            Help_Stuffs[indexNo].SetActive(true);

            print("indexNo " + indexNo);
        }
        else if (!GameController.QuestMode)
        {
            Help_Stuffs[3].SetActive(true);
        }
        else
        {
            DisablethisGameObject();
        }
    }

    void OkBtnClickListener(GameObject sender)
    {
        if (HelpDisplay_count == 0)
        {
            Help_Stuffs[indexNo].SetActive(false);
            if (indexNo < Help_Stuffs.Length - 1)
            {
                // In quest mode the last item is skipped; with 4 items, pressing OK while index 2
                // is shown closes the help instead of showing index 3.
                if ((indexNo == Help_Stuffs.Length - 1 - 1) && GameController.QuestMode)
                {
                    DisablethisGameObject();
                }
                else
                {
                    Help_Stuffs[++indexNo].SetActive(true);
                }
            }
            else
            {
                print("en 3");
                DisablethisGameObject();
            }
        }
        else
        {
            gameObject.SetActive(false);
            clickListener.EnableContols();
            try_enablingLvlObjectiveScreen();
            Time.timeScale = 1;
        }
        

    }

    void try_enablingLvlObjectiveScreen()
    {
        if (GameController.QuestMode)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>().LevelObjectiveScreen.SetActive(true);
        }
    }

    void DisablethisGameObject()
    {
        gameObject.SetActive(false);
        clickListener.EnableContols();
        Time.timeScale = 1;
        HelpDisplay_count = 1;
        try_enablingLvlObjectiveScreen();
    }
}
