/*
 * Takes 5 points off the shared score when an object tagged "Horse" first touches this fence, then
 * refreshes the score display through the Player's ClickListeners.
 */
using UnityEngine;

public class SimpleHurdleScoring : MonoBehaviour {
private bool isCollidedwithFence=false;
	void OnCollisionEnter(Collision obj)
	{
		print("Collision in SimpleHurdle: "+obj.transform.tag);
		// The flag allows one penalty per contact, and only the horse leaving clears it.
		if (isCollidedwithFence==false)
		if(obj.transform.tag.Equals("Horse"))
		{
			isCollidedwithFence=true;
			// The score never goes below zero, so a score of 3 is left at 3.
			if(StaticVariables.mScore>=5)
			StaticVariables.mScore-=5;
			GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>().UpdateScore();
		}
	}
	
	void OnCollisionExit(Collision obj)
	{
		if(obj.transform.tag.Equals("Horse"))
		{
			isCollidedwithFence=false;
		}
	}
}
