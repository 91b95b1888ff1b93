/*
 * Measures level time in seconds from Time.timeSinceLevelLoad, less the time spent paused.
 * StartTimer records the start point, pause and resume add up paused time, Increment and Decrement
 * shift the start point, and Toggle reports when another timeDelay interval has passed. Readings
 * are refreshed only while the timer is started and not paused; otherwise the last computed value
 * is returned.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	private double start = -1;
	private double startTime = -1;
	public bool isStarted = false;
	public bool isPaused = false;	
	//seconds elapsed
	private double seconds = -1;
	private double start_paused_seconds = -1;
	private double paused_seconds = -1;
	private float timeDelay = 0;
	
	public void reset()
	{
		isStarted=false;
		start = Time.timeSinceLevelLoad;
		startTime = 0;
		start_paused_seconds = 0;
		paused_seconds = 0;
		isPaused = false;
	}
	
	public void Stop()
	{
			reset();
			isPaused = false;
			isStarted=false;
	}
	
	public void StartTimer()
	{
		if(isStarted)
			return;
		reset();
		startTime = 0;
		start = Time.timeSinceLevelLoad;
		isStarted = true;
		isPaused = false;
	}
	
	public void pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad ;
		isPaused = true;
	}
	
	public void resume()
	{
		isPaused = false;
		// Adds the length of this pause, so pausing at 10 s and resuming at 13 s adds 3.
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds ;
	}
	
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
	}
	
	public void Increment(float t)
	{
		// Moving the start later lowers the elapsed time. If the start would lie beyond the
		// current time, the elapsed time would go negative, so the timer resets instead.
		start+=t;
		if(start > Time.timeSinceLevelLoad)
		{
			reset();
		}
	}
	
	public void Decrement(float t)
	{
		start-=t;
		if(start < 0)
		{
			reset();
		}
	}
	
	public int GetElapsedTime()
	{
		if (!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	
	public float GetElapsedSeconds()
	{
		if (!isPaused && isStarted)
		{
			seconds = Time.timeSinceLevelLoad - start - paused_seconds;
			return (float)seconds;
		}
		return (float)seconds;
	}
	
	public bool Toggle()
	{
	  if (!isPaused && isStarted)
	  {
	  	seconds = Time.timeSinceLevelLoad - start  - paused_seconds;
		// This fires once per interval. With timeDelay 2, a true result at 2.1 s sets startTime to
		// 2.1, so the next true comes at 4.1 s or later.
		if(seconds - startTime >= timeDelay)
		{
			startTime = seconds;
			return true;
		}
		return false;
		}
		return false;
	}
}
