/*
 * Holds this object back while it touches a Wall-tagged object. Update records the position on
 * each frame without contact and, during contact, puts the object back at that position shifted by
 * -2 on x and z.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour {	
	private bool isColliding;
	 Vector3 lastPosition;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!isColliding){
			lastPosition=transform.position;
			
		}else{
			transform.position = new Vector3(lastPosition.x-2,lastPosition.y,lastPosition.z-2);
		}
	}
	
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.name == "Barrel"){
		}
		if(!isColliding && collision.gameObject.tag == "Wall"){
			isColliding=true;
		}
	}

	void OnCollisionExit(Collision collisionInfo) {
		if(isColliding && collisionInfo.gameObject.tag == "Wall"){
			isColliding=false;
		}
	}
}
