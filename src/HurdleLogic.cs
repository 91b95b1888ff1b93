/*
 * Scores the horse's passes over a hurdle and resets the hurdle after it is knocked. Entering the
 * trigger without touching the fence adds the score increment once per pass. When GameController
 * reports the level target reached, it calls GameOver(true) after 2.5 seconds. Hitting a hurdle
 * tagged HealthRefiller refills energy; hitting any other plays a collision sound and starts a
 * 3-second timer in Update, which stops while the horse is dead and then restores the hurdle's
 * starting position and rotation.
 */
using UnityEngine;

public class HurdleLogic : MonoBehaviour {

    Transform mHurdle;

    Vector3 orignalPosition;
    Vector3 orignalRotation;

    bool isCollidedwithTriger;
    bool isCollidedwithFence;
    bool checkForHurdleReset;
    private float delayTime = 3;
    ClickListeners player_clickListener;
    AudioScript mAudioScript;
    

    void Awake()
    {
        mHurdle = transform;
        orignalPosition = mHurdle.position;
        orignalRotation =  mHurdle.eulerAngles;
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        player_clickListener = GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
    }
	// Update is called once per frame
	void Update () {
        if (checkForHurdleReset && !StaticVariables.isHorseDead)
        {
            delayTime -= 1 * Time.deltaTime;
            if (delayTime <= 0)
            {
                mHurdle.position = orignalPosition;
                mHurdle.eulerAngles = orignalRotation;
                delayTime = 3;
                checkForHurdleReset = false;
                // Zeroing both velocities keeps the knocked hurdle from carrying its motion into
                // the restored pose.
                rigidbody.velocity = Vector3.zero;
                rigidbody.angularVelocity = Vector3.zero;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        // The two flags keep one pass from scoring twice: the trigger flag clears only when the
        // horse exits, and a pass made while the horse is touching the fence scores nothing.
        if (other.tag.Equals("Horse") && !isCollidedwithTriger && !isCollidedwithFence)
        { 
            isCollidedwithTriger  = true;
            StaticVariables.mScore += StaticVariables.score_increment;
            player_clickListener.UpdateScore();

            //Calling for level success
            if (GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().CheckForLevelSuccess())
            {
                Invoke("Inform_levelComplete", 2.5f);
            }
        }
      

    }

    void Inform_levelComplete()
    {
        player_clickListener.GameOver(true);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Horse"))
        {
            isCollidedwithTriger = false;
        }
    }

    void OnCollisionEnter(Collision  obj)
    {
       
            if (gameObject.tag.Equals("HealthRefiller") && obj.gameObject.tag.Equals("Horse"))
            {
                print("en 1");
                player_clickListener.RefillEnergy();
            }
            else if (!isCollidedwithFence && obj.transform.tag.Equals("Horse"))
            {
                print("en 2");
                isCollidedwithFence = true;
                checkForHurdleReset = true;
                mAudioScript.playMusic((int)AudioFiles.GENERIC_COLLDIER_COLLIDE);
            }
    }


    void OnCollisionExit(Collision obj)
    {
        if (obj.transform.tag.Equals("Horse"))
        {
            isCollidedwithFence = false;
        }
    }
}
