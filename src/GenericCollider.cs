/*
 * Plays the collision sound from the HudCamera's AudioScript when an object named Horse starts
 * touching this object; AudioScript skips it while the sound is still playing.
 */
using UnityEngine;

public class GenericCollider : MonoBehaviour {
    private bool isColliding;
    private AudioScript mAudioScript;
    // Use this for initialization
    void Start () {
        mAudioScript =GameObject.Find("HudCamera").GetComponent<AudioScript>();
    }
	
	// Update is called once per frame
	void Update () {
        
	}
    void OnCollisionEnter(Collision collision) {
       
        if (collision.gameObject.name == "Horse" && !isColliding) {
            mAudioScript.playMusic((int)AudioFiles.GENERIC_COLLDIER_COLLIDE);
         }
    }

    void OnCollisionExit(Collision collisionInfo) {
        if (isColliding) {
            isColliding = false;
        }
    }
}
