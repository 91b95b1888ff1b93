/*
 * Keeps the object on the terrain by casting a ray each frame from range units above it down its
 * local down axis, against layer 8 only. On a Terrain hit it snaps to the ground height, then
 * rises one more unit when the ground stood more than half a unit above it. When both this ray and
 * one half a unit longer miss, it falls at speed units per second.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {

    public float range = 10f;
    float speed = 15f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        RaycastHit hit;

        //Layer 8 -- //Terrain
        int mask = 1 << 8;

               
        var followPos = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);

        if (Physics.Raycast(followPos, transform.TransformDirection(Vector3.down), out hit, range, mask))
        {
            
            if (hit.transform.tag == "Terrain")
            {
                var groundY = followPos.y - hit.distance;
                transform.position = new Vector3(transform.position.x, groundY, transform.position.z);
                if (hit.distance < range - 0.5)
                {
                    transform.Translate(Vector3.up);
                }


            }
            
        }
        else
        {
            
            followPos = new Vector3(transform.position.x, transform.position.y + range, transform.position.z);
             if (!Physics.Raycast(followPos, transform.TransformDirection(Vector3.down), out hit, range + 0.5f, mask))
            {
                transform.Translate(Vector3.down*speed*Time.deltaTime);
            }
            
        }
          
	}
   
}
