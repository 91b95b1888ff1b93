/*
 * Drives the player horse during a ride. It wires the HUD buttons to jump, rear-up and pause,
 * turns animation callbacks into camera switches and AudioScript sounds, keeps the score and the
 * saved high score current, runs the time-challenge countdown and ends the ride with a result
 * dialog. Awake chooses the horse texture from the static HorseID and caches the GameController,
 * the Timer and its TextMesh. Start resets StaticVariables, subscribes to the button events and
 * keeps the controls hidden until EnableContols is called. Each frame, Update polls the space bar,
 * the countdown and the health bar, and the shared StaticVariables flags (game_Pause,
 * isHorseAnimatingJumporRearUp, isStandAnimRunning) gate most actions.
 */
using UnityEngine;
using System.Collections;

public class ClickListeners : MonoBehaviour {
    public TextMesh scoreText;
    public TextMesh HighScoreText;
    /// <summary>
    /// Static, so a value set before the scene loads carries over; Awake reads it, and values 1 to
    /// 4 pick a texture, while any other value leaves the material as it is.
    /// </summary>
    public static int HorseID = 1; // default
    public GameObject JumpButton;
    public GameObject HorseStandButton;
    public GameObject HomeButton;
    public GameObject PauseObject;
    public GameObject Controls;
    public GameObject GameOverObj;
    public GameObject LevelFailedObj;
    public GameObject LevelAccomplishObj;
    public GameObject GeneralHelpScreen;
    public GameObject timeChallengeHelpScreen;
    public GameObject LevelObjectiveScreen;
    public Transform player;
    public GameObject MainCamera;
    public GameObject FrontCamera;
    public GameObject SideCamera;
   
    private GameObject ScoreSprite;
    
    private GameObject hiScoreSprite;
    private GameObject feedGraphic;
    private GameObject Arrow;
    private int JumpAudioCount = 0;
    private CharacterController controller;
    /// <summary>
    /// Static, so game overs are counted across rides in one run; every fourth one shows an
    /// interstitial.
    /// </summary>
    private static int Gameover_count=0;
    /// <summary>
    /// Set by startKickAnimation and restored by stopKickAnimation; calling stop without a prior
    /// start moves the camera to the zero vector.
    /// </summary>
    private Vector3 mainCameraActualPosition;
    private PlayerJoyStick mPlayerJoy;
    private PlayerJoyStickMouse mPlayerJoyMouse;
    private AudioScript mAudioScript;
    public bool Gameover_bool { get; private set; }
    private HealthBarScript HealthObj;
    /// <summary>
    /// Remembers whether the feed hint is shown, so Update toggles the hint objects only when
    /// health crosses 120.
    /// </summary>
    private bool UserToldToFeed = false;
    public bool refillingEnergy { get; private set; }
    private GameController gameController;
    /// <summary>
    /// Seconds allowed in a time challenge, read once in Awake and used as the starting point of
    /// the countdown.
    /// </summary>
    private float GameplayTime;
    private GameObject Timer;
    private Timer mTimer;
    private TextMesh timerText;
    /// <summary>
    /// Makes the new-high-score animation and sound play at most once per ride, even though
    /// UpdateScore runs on every score change.
    /// </summary>
    private bool highScoreNotified_gp=false;
    // Use this for initialization
    void Start()
    {
        // Runs first, so pause and animation flags left over from a previous ride cannot block
        // input.
        StaticVariables.reset();
        controller = transform.GetComponent<CharacterController>();
        this.MainCamera.SetActive(true);
        this.FrontCamera.SetActive(false);
			
        // Jump and rear-up act on touch down; Home plays the click and an ad on touch down and
        // pauses on touch up.
        JumpButton.GetComponent<DialogButton>().TouchDown_Click_Event += JumButtonClickListener;
        HorseStandButton.GetComponent<DialogButton>().TouchDown_Click_Event += StandButtonClickListener;
        this.HomeButton.GetComponent<DialogButton>().TouchDown_Click_Event += HomeButtonClickListener;
        this.HomeButton.GetComponent<DialogButton>().TouchUp_Click_Event += HomeButtonUpClickListener;

        // Both joystick components come from the same child, and IsHorseTired asks whichever of
        // the two is enabled.
        mPlayerJoy = this.Controls.transform.GetChild(0).GetComponent<PlayerJoyStick>();
        mPlayerJoyMouse = this.Controls.transform.GetChild(0).GetComponent<PlayerJoyStickMouse>();
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();

        mAudioScript.playMusic((int)AudioFiles.BACKGORUND_MUSIC);
        Gameover_bool = false;
        HealthObj = GameObject.FindGameObjectWithTag("HealthBar").GetComponent<HealthBarScript>();
        refillingEnergy = false;

        ScoreSprite = GameObject.Find("Score");
        hiScoreSprite = GameObject.Find("hiscore");
        feedGraphic = GameObject.Find("FeedSprite");
        Arrow = GameObject.Find("ArrowHolder");
        feedGraphic.SetActive(false);
        Arrow.SetActive(false);
        UpdateScore();
        Controls.SetActive(false);
        // Quest mode hides the high-score sprite and text and puts the score sprite at a different
        // height from the one used in endless mode.
        if (GameController.QuestMode == true) {
            hiScoreSprite.SetActive(false);
            GameObject.Find("HighScoreText").SetActive(false);
            ScoreSprite.transform.localPosition=new Vector3(ScoreSprite.transform.localPosition.x,-4.480472f,ScoreSprite.transform.localPosition.z);
        } else {
            ScoreSprite.transform.localPosition = new Vector3(ScoreSprite.transform.localPosition.x, -5.341853f, ScoreSprite.transform.localPosition.z);
        }
       // The help screen appears with the controls still off; they come on only through
       // EnableContols.
       GeneralHelpScreen.SetActive(true);
    }
    public void EnableContols()
    {
        Controls.SetActive(true);
    }
    /// <summary>
    /// Saves the camera position before moving it, so stopKickAnimation must follow this call to
    /// restore it.
    /// </summary>
    public void startKickAnimation()
    {
        mainCameraActualPosition = this.MainCamera.transform.localPosition;
        this.MainCamera.transform.localPosition = new Vector3(-0.03971412f, 2.996845f, -12.19978f);
        mAudioScript.playMusic((int)AudioFiles.JUMP_MUSIC);
    }
    public void stopKickAnimation()
    {
        this.MainCamera.transform.localPosition = mainCameraActualPosition;
        animation.Blend("horse_Idle");
    }

    /// <summary>
    /// Eating is viewed through the side camera, and stopEatingAnimation switches back to the main
    /// one.
    /// </summary>
    public void startEatingAnimation()
    {
        MainCamera.SetActive(false);
        FrontCamera.SetActive(false);
        SideCamera.SetActive(true);
        mAudioScript.playMusic(2);
    }

    public void stopEatingAnimation()
    {
        MainCamera.SetActive(true);
        FrontCamera.SetActive(false);
        SideCamera.SetActive(false);

        animation.Blend("horse_Idle");
    }

    /// <summary>
    /// Clears both flags set by StandButtonClickListener, so jumping and the gait sounds can
    /// resume.
    /// </summary>
    public void StandAnimStop()
    {
        MainCamera.SetActive(true);
        FrontCamera.SetActive(false);
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        StaticVariables.isStandAnimRunning = false;
        animation.Play("horse_looking_around");
    }
    public void StandAnimStart()
    {
        MainCamera.SetActive(false);
        FrontCamera.SetActive(true);
        mAudioScript.playMusic((int)AudioFiles.STAND_MUSIC);
    }
    public void JumpAnimStart()
    {
        
    }
    /// <summary>
    /// Also plays the tired sound, which AudioScript does not restart while it is already playing;
    /// FinishProcess calls this after eating.
    /// </summary>
    public void StartIdleAnimation()
    {
      animation.Blend("horse_Idle");
      mAudioScript.playMusic((int)AudioFiles.TIRED_MUSIC);
    }
    /// <summary>
    /// Puts the controller centre back to a height of 1 after JumButtonClickListener raised it to 2
    /// for the jump.
    /// </summary>
    public void JumpAnimStop()
    {
        StaticVariables.isHorseAnimatingJumporRearUp = false;
        controller.center = new Vector3(0, 1f, 0);
        animation.Blend("horse_Idle");
        Debug.Log("JumpAnimStop");
    }

    /// <summary>
    /// A jump is ignored while paused or while the active joystick reports the horse as tired.
    /// Every third accepted jump (counts 3, 6, 9 and so on) adds a whinny.
    /// </summary>
    public void JumButtonClickListener(GameObject Sender) 
    {
             
        print("jump clicked");
        if (StaticVariables.game_Pause == false && IsHorseTired() == false)
        {
            StaticVariables.isHorseAnimatingJumporRearUp = true; 
            animation.Stop();
            animation.Play("horse_jump");
            controller.center = new Vector3(0, 2f, 0);
            JumpAudioCount++;
            if (JumpAudioCount % 3 == 0)
                mAudioScript.playMusic((int)AudioFiles.SINGLE_WHEEN_MUSIC);
        }
             
   }
	
    /// <summary>
    /// Unlike a jump, a rear-up is not blocked by tiredness; the two flags it sets stay on until
    /// StandAnimStop clears them.
    /// </summary>
    public void StandButtonClickListener(GameObject Sender) 
    {
	if(StaticVariables.game_Pause == false)
	{
		StaticVariables.isHorseAnimatingJumporRearUp = true; 
		StaticVariables.isStandAnimRunning = true;
		animation.Stop();
		animation.Play("horse_rear_up");
	}
			
    }
    public void HomeButtonClickListener(GameObject Sender) {
        if (StaticVariables.game_Pause == false) {
            mAudioScript.playButtonClickSound();
            AdMob.showInterstitial();
        }
    }
    /// <summary>
    /// Runs only when unpaused, so the toggle always sets game_Pause to true here; the pause object
    /// is shown and the controls are hidden.
    /// </summary>
    public void HomeButtonUpClickListener(GameObject Sender) {
        if (StaticVariables.game_Pause == false) {
            PauseObject.SetActive(true);
            StaticVariables.game_Pause = !StaticVariables.game_Pause;
            Controls.SetActive(false);
            
        }
    }
    /// <summary>
    /// Refreshes the score text and, outside quest mode, saves the high score the moment it is
    /// beaten. Example: with a saved 40 and a score of 41, 41 is saved and shown. The first time
    /// this happens in a ride, the score sprite is hidden while the high-score animation plays.
    /// </summary>
    public void UpdateScore() {
        scoreText.text = StaticVariables.mScore + "";
       if(!GameController.QuestMode)
        HighScoreText.text = PlayerPrefs.GetInt("HighScore", 0) + "";
        if (StaticVariables.mScore > PlayerPrefs.GetInt("HighScore", 0) && (!GameController.QuestMode) )  {
            PlayerPrefs.SetInt("HighScore", StaticVariables.mScore);
            HighScoreText.text = StaticVariables.mScore + "";
            if (highScoreNotified_gp == false) {
                highScoreNotified_gp = true;
                ScoreSprite.SetActive(false);   
                hiScoreSprite.animation.Play();
                // The score sprite returns after the length of the hiscoreAnim clip.
                Invoke("ReEnableScoreBar", hiScoreSprite.animation["hiscoreAnim"].length);
                mAudioScript.playMusic(2);
            }
        }
       
        
    }

    private void ReEnableScoreBar()
    {
        ScoreSprite.SetActive(true);
    }
	

    /// <summary>
    /// Returns whole minutes and seconds, e.g. 125 s gives "02:05".
    /// </summary>
    private string ToMinutesSeconds(float seconds) {
        // The cast applies before the division. Example: 59.9 gives 59.9 % 60 = 59.9 and (int)59.9
        // / 60 = 0, so the result is "00:59".
        float secondsOfMinute = seconds % 60;
        int minutes = (int)seconds/60;
        return ToDualDigit(minutes) + ":" + ToDualDigit((int)secondsOfMinute);

    }

    /// <summary>
    /// Pads only 0 to 9 with a leading zero; larger values, such as 100 minutes, print in full.
    /// </summary>
    private string ToDualDigit(int value) {
        if (value < 10)
            return "0" + value;
        else
            return string.Empty + value;
    }


    // Update is called once per frame
    void Update()
    {
        // The space bar takes the same path as the jump button, including the pause and tiredness
        // checks.
        if (Input.GetKeyDown("space"))
        {
            JumButtonClickListener(JumpButton);
        }

        // Once the time challenge has started the Timer, its object shows the time left, and the ride
        // fails when it runs out.
        if (mTimer.isStarted && Gameover_bool == false) {
            // Time left is clamped at zero so the display stops at 00:00, and GameOver sets
            // Gameover_bool, which ends this block on later frames.
            float timeLeft = GameplayTime - mTimer.GetElapsedSeconds();
            if (timeLeft <= 0) {
                timeLeft = 0;
                GameOver(false);
            }
            timerText.text = ToMinutesSeconds(timeLeft);
        }
        
        // The feed sprite and arrow show at health 120 or below and hide above it. Example: 120
        // shows them and 121 hides them.
        if (HealthObj.CurrentHealth <= 120f && UserToldToFeed == false) {
            UserToldToFeed = true;
            feedGraphic.SetActive(true);
            Arrow.SetActive(true);
        } else if (HealthObj.CurrentHealth > 120f && UserToldToFeed == true) {
            UserToldToFeed = false;
            feedGraphic.SetActive(false);
            Arrow.SetActive(false);
        }
       
    }

    /// <summary>
    /// Returns the IsTired flag of whichever joystick component is enabled, logging the branch it
    /// took.
    /// </summary>
    private bool IsHorseTired() {
        if (IsMouseScriptEnabled()) {
            print("entered 1");
            if (mPlayerJoyMouse.IsTired) {
                print("Tired");
                return true;
            }

            return false;
        } else {
            print("entered 2");
            if (mPlayerJoy.IsTired) {
                print("accessing player Joy, Tired");
                return true;
            }
            print("accessing player Joy, not Tired");
            return false;
        }

    }

    /// <summary>
    /// Reads the enabled flag of the mouse joystick on the first Controls child; when it is off,
    /// the touch joystick is used.
    /// </summary>
    private bool IsMouseScriptEnabled()
    {
        if (this.Controls.transform.GetChild(0).GetComponent<PlayerJoyStickMouse>().enabled)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Gameover_bool lets only the first call per ride count. The call saves the high score if it
    /// was beaten, sets the horse to idle and opens the result dialog after 0.5 seconds.
    /// </summary>
    public void GameOver(bool IsLevelAccomplished) {
        if (Gameover_bool == false) {
            Gameover_bool = true;
			Gameover_count++;
			if(Gameover_count % 4==0)
				AdMob.showInterstitial();
			
            player.animation.Stop();
            player.animation.Play("horse_Idle");

            if (PlayerPrefs.GetInt("HighScore", 0) < StaticVariables.mScore)
            {
                PlayerPrefs.SetInt("HighScore", StaticVariables.mScore);
            }
            
            StartCoroutine(ShowDialog(IsLevelAccomplished,0.5f));
        }
    }

    /// <summary>
    /// Pauses the game and hides the controls at once. After the delay it shows the accomplished
    /// dialog on success, or the level-failed dialog in quest mode and the game-over dialog
    /// otherwise.
    /// </summary>
    IEnumerator ShowDialog(bool IsLevelAccomplished,float delayInSeconds) {
        Controls.SetActive(false);
        StaticVariables.game_Pause = true;
        yield return new WaitForSeconds(delayInSeconds); //let Horse's death animation play for a while

        if (IsLevelAccomplished)
        {
            LevelAccomplishObj.SetActive(true);
        }
        else
        {
            if (GameController.QuestMode == true)
                LevelFailedObj.SetActive(true);
            else
                GameOverObj.SetActive(true);
        }

        yield return null;
    }

    public void DeathAnimStart() {
        mAudioScript.playMusic((int)AudioFiles.JUMP_MUSIC);
    }

    public void snifAnimStart() {
        mAudioScript.playMusic((int)AudioFiles.EAT_MUSIC);
    }
    public void lookingAroundAnimStart() {
        mAudioScript.playMusic(4);
    }
    public void HorseKickGroundAnimStart() {
        mAudioScript.playMusic(3);
    }
    /// <summary>
    /// Runs once per eating session. It adds 70 health, turns the horse toward the food cart and,
    /// unless the horse is exactly 10 units away, moves it along the line from the cart out to 10
    /// units, keeping only the yaw. Example: a horse at (0,0,4) with the cart at the origin moves
    /// to (0,0,10). FinishProcess follows after the horse_eating clip ends.
    /// </summary>
    public void RefillEnergy() {
        float requiredDistance = 10f;
        if (refillingEnergy == false) {
            refillingEnergy = true;
            HealthObj.IncreaseHealth(70f);
            animation.Play("horse_eating");
            transform.LookAt(gameController.FoodCart);
            // Exact float comparison, so any distance other than precisely 10 triggers the move.
            if (Vector3.Distance(transform.position, gameController.FoodCart.position) != requiredDistance) {
                transform.position = ((transform.position - gameController.FoodCart.position).normalized * requiredDistance) + gameController.FoodCart.position;
                transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f);
            }
            Invoke("FinishProcess", animation["horse_eating"].length);
        }
    }

    /// <summary>
    /// Clears the refilling flag so another refill can start, then relocates the food cart and
    /// returns the horse to idle.
    /// </summary>
    private void FinishProcess() {
       
        refillingEnergy = false;
        gameController.MoveFoodCart();
        StartIdleAnimation();
    }


    /// <summary>
    /// Runs before Start, so the GameController, Timer and timer text are cached before the first
    /// Update reads mTimer.
    /// </summary>
    void Awake() {

        GameObject Horse = transform.GetChild(0).gameObject;
        if (HorseID == 1)
            Horse.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_brown", typeof(Texture));
        if (HorseID == 2)
            Horse.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_white", typeof(Texture));
        if (HorseID == 3)
            Horse.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_black", typeof(Texture));
        if (HorseID == 4)
            Horse.transform.renderer.material.mainTexture = (Texture)Resources.Load("Horse_color_bw", typeof(Texture)); 
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
        // Read once here, so a change to the time limit later in the ride is not seen.
        GameplayTime = gameController.Get_TimeLimit();
        this.Timer = GameObject.Find("Timer");
        mTimer = this.Timer.GetComponent<Timer>();
        timerText = this.Timer.GetComponent<TextMesh>();
    
	}
			
    /// <summary>
    /// Ends the Flurry session when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
        FlurryAgent.Instance.onEndSession();
    }
}
