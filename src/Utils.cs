/*
 * Static helpers that map layout values designed for fixed reference screens onto the current
 * screen, and that report input and network state. Position helpers use an 800x480 reference.
 * Scale helpers use the ratio between the current aspect and a reference aspect.
 */
using UnityEngine;

public class Utils
{
	public static float getX(float valX)
	{
		// The percentage step cancels out, so the result is valX / 800 * Screen.width. For
		// example, 400 on a 1920-wide screen gives 960.
		float perc = (valX/800f) * 100;
		return  perc/100 * Screen.width;
	}

	public static float getY(float valY)
	{
		float perc = (valY/480f) * 100;
		return  perc/100 * Screen.height;
	}
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown( KeyCode.Escape );
	}
	
	public static float percX(float valX)
	{
		float perc = (valX/800f) * 100;
		return  perc/100 * Screen.width;
	}

	public static float percY(float valY)
	{
		float perc = (valY/480f) * 100;
		return  perc/100 * Screen.height;
	}
	
	public static Vector3 getVector3(Vector3 vect)
	{
		// Multiplies x by the current aspect divided by the 800x480 aspect (5:3). It is unchanged
		// on 800x480 and about 1.067 times larger on 1920x1080.
		vect.x = vect.x * 480f / 800f * Screen.width / Screen.height;
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)
	{
		float x = obj.localScale.x;
		
		// Works the same way with a 960x640 reference (3:2), so on a 3:2 screen x is unchanged.
		float newX = (x * 640f / 960f) * Screen.width / Screen.height;
		obj.localScale = new Vector3(newX, obj.localScale.y, obj.localScale.z);
		
		float newX1 = (obj.localPosition.x * 640f / 960f) * Screen.width / Screen.height;
		obj.localPosition = new Vector3(newX1, obj.localPosition.y, obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj)
	{
		float x = obj.localScale.x;
		return (x * 640f / 960f) * Screen.width / Screen.height;
	}
	
	public static float getMultiObjectY(Transform obj)
	{
		float y = obj.localScale.y;
		return (y * 960f / 640f) * Screen.width / Screen.height;
	}
	
	public static float getMultiObjPosX(float x)
	{
		
		float px =  (x * 640f / 960f) * Screen.width / Screen.height;
		return px;
	}
	
	public static bool isInternetConnected()
	{
		return ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) ||
		(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork));
	}
}
