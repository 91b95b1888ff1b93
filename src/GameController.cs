using UnityEngine;

public class GameController : MonoBehaviour {

//initialization of Car FoodCart transform
    public Transform FoodCart;
 
//initialization of all array of FoodCart possible position in a unity 3d scene
    public Vector3[] FoodCartPositions;

//initialization of all levels
    public Levels[] levels;

//game play time
    private float GameplayTime;

//the game mode on of the game that is quest or Endless mode
        public static bool QuestMode = true;
    
//current level of the game
    public static int CurrentLevel;
 
    private int pos_index;


	// Use this for initialization
	void Start () {
        MoveFoodCart();
 
        HealthBar = GameObject.Find("HealthBar");
	}

    GameObject HealthBar;
    //Get the score of the current level
    public int GetScore_currentLevel()
    {
        // CurrentLevel indexes levels directly, so levels must hold at least CurrentLevel + 1
        // entries.
        return levels[CurrentLevel].Score;
    }

    //move the Foodcart to some new position on the screen
    public void MoveFoodCart()
    {
        // Picks a random slot until it differs from the cart's current position, so the cart
        // always moves. With fewer than two distinct positions, or all equal to the current one,
        // this loop never ends.
        bool searching = true;
        while (searching)
        {
            pos_index = Random.Range(0, FoodCartPositions.Length);
            if (FoodCart.position == FoodCartPositions[pos_index])
            {
                searching = true;
            }
            else
            {
                searching = false;
            }

        }
        FoodCart.transform.position = FoodCartPositions[pos_index];
    }


    /// <summary>
    /// In quest mode the bar shows only from index 9 on; endless mode always shows it.
    /// </summary>
    void Try_HealthBar_Enabling()
    {
        if (QuestMode)
        {
            if (CurrentLevel >= 9)
            {
                HealthBar.SetActive(true);
            }
            else
            {
                HealthBar.SetActive(false);
            }
        }
        else
        {
            HealthBar.SetActive(true);
        }
    }

    // Increment level if required
    public bool GotoNextLevel(bool UnlockIfLocked)
    {
        // "LevelsUnlocked" holds the highest unlocked level index, 0 when nothing is stored.
        int sLock = PlayerPrefs.GetInt("LevelsUnlocked", 0);
        // 19 is the last level index; it never advances past it.
        if (CurrentLevel < 19) {
            // At the unlock frontier, moving on also raises the stored unlock to the new level,
            // but only when UnlockIfLocked is set.
            if (CurrentLevel == sLock)
            {
                if (UnlockIfLocked) {
                    CurrentLevel++;
                    PlayerPrefs.SetInt("LevelsUnlocked", CurrentLevel);
                    return true;
                }
                else
                    return false;
            }
            else if (CurrentLevel < sLock) {
                CurrentLevel++;
                return true;
            }
            else
                return false;
        } 
        else
            return false;
    }



    /// <summary>
    /// With UnlockIfLocked the stored unlock becomes Level even when that is lower than before;
    /// without it, only levels up to the stored unlock are accepted.
    /// </summary>
    public static bool GotoLevel(int Level, bool UnlockIfLocked)
    {
        

        if (UnlockIfLocked)
        {
            CurrentLevel = Level;
            PlayerPrefs.SetInt("LevelsUnlocked", CurrentLevel);
            return true;
        }
        else if (Level <=  PlayerPrefs.GetInt("LevelsUnlocked"))
        {
            CurrentLevel = Level;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Endless mode never reports success; quest mode succeeds once mScore reaches the current
    /// level's Score.
    /// </summary>
    public bool  CheckForLevelSuccess()
    {
         if (GameController.QuestMode)
         {
             int mScore = StaticVariables.mScore;
             if (mScore >= levels[CurrentLevel].Score)
             {
                 return true;
             }
             else
             {
                 return false;
             }
         
         }
         else
             return false;
    }


    public float Get_TimeLimit()
    {
      return  levels[CurrentLevel].Time;
    }


}
