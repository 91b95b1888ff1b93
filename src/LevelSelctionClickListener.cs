/*
 * Runs the level selection screen. It loops the background audio when sound is on, hooks handlers
 * to every child of the Levels object and to the OK and back buttons, and swaps unlocked levels to
 * their open sprite. A touch-up on a level asks GameController.GotoLevel, without unlocking, to
 * select the button's Tagging value. Success loads the Selection scene, and failure shows the
 * locked dialog, which OK hides.
 */
using UnityEngine;

public class LevelSelctionClickListener : MonoBehaviour {

public GameObject lockeddialog;
public GameObject OK;
public GameObject back;

Levels LevelsObj;

GameObject[] levelbutton;

GameObject mainmenusound;
GameObject btnClick;
	// Use this for initialization
	void Start () {
	
        if (StaticVariables.soundsEnabled)
        {
            audio.Play();
            audio.loop=true;
        }    
        lockeddialog.SetActive(false);

        // This is 0 when no level has been unlocked yet.
        int sLock = PlayerPrefs.GetInt("LevelsUnlocked");

        OK.GetComponent<DialogButton>().TouchDown_Click_Event += okClickEvent;
        OK.GetComponent<DialogButton>().TouchUp_Click_Event += okUpClickEvent;

        back.GetComponent<DialogButton>().TouchDown_Click_Event += backClickEvent;
        back.GetComponent<DialogButton>().TouchUp_Click_Event += backUpClickEvent;

        GameObject levelbutton = GameObject.Find("Levels");

        for (int i = 0; i < levelbutton.transform.childCount; i++)
        {
            //Add Event Listeners for each object
            levelbutton.transform.GetChild(i).GetComponent<DialogButton>().TouchDown_Click_Event += levelClickEvent;
            levelbutton.transform.GetChild(i).GetComponent<DialogButton>().TouchUp_Click_Event += levelUpClickEvent;
        }

        for (int i = 1; i <= sLock; i++)
        {
            // Child i gets the sprite named i+1 followed by o; for example, with two levels
            // unlocked, children 1 and 2 get 2o and 3o, and child 0 keeps its sprite.
            string texturename = (i+1) + "o";
            levelbutton.transform.GetChild(i).GetComponent<SpriteRenderer>().sprite = Resources.Load(texturename, typeof(Sprite)) as Sprite;
        }

        mainmenusound = GameObject.Find("MainMenuSound"); 
        btnClick = GameObject.Find("btnClickSound");
	}

    void levelClickEvent(GameObject Sender)
    {
        if (StaticVariables.soundsEnabled)
        {
            btnClick.audio.Play();
         }
    }

    void levelUpClickEvent(GameObject Sender)
    {
        print("LevelsUnlocked :: lvlSel  " + PlayerPrefs.GetInt("LevelsUnlocked"));
        // Tagging is passed to GotoLevel as the level index.
        int mTag  = Sender.GetComponent<DialogButton>().Tagging;
        if (GameController.GotoLevel(mTag, false))
        {
            Application.LoadLevel("Selection");
        }
        else
        {
            lockeddialog.SetActive(true);
        }
    }

    void okClickEvent(GameObject Sender)
    {
        if (StaticVariables.soundsEnabled)
        {
            btnClick.audio.Play();
        }
    }

    void okUpClickEvent(GameObject Sender)
    {
        print("en 1");
        lockeddialog.SetActive(false);     
    }

    void backClickEvent(GameObject Sender)
    {
        if (StaticVariables.soundsEnabled)
        {
            btnClick.audio.Play();
        }
    }
    void backUpClickEvent(GameObject Sender)
    {
        Application.LoadLevel("MainMenu3D");
    }
	
}
