/*
 * Shows the time-limit dialog. While it is enabled it stops game time, hides the controls and
 * displays the GameController's limit in seconds. Pressing OK restores time, hides the dialog,
 * re-enables the controls and starts the Timer object's timer.
 */
using UnityEngine;

public class timeChallngClickListener : MonoBehaviour {

public GameObject OkBtn;
public TextMesh GamePlayTime;
private ClickListeners clickListener;

	void Awake ()
	{
		clickListener = GameObject.FindGameObjectWithTag("Player").GetComponent<ClickListeners>();
	}

	void Start () 
	{
		OkBtn.GetComponent<DialogButton>().TouchUp_Click_Event += OkBtnClickListener;
		GamePlayTime.text = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>().Get_TimeLimit()+" seconds";
	}
	
	void OnEnable()
	{
		// With timeScale 0, timeSinceLevelLoad stops advancing, so no Timer reading moves while
		// the dialog is open.
		Time.timeScale=0;
		clickListener.Controls.SetActive(false);
	}

	
	void OkBtnClickListener(GameObject sender)
	{
		Time.timeScale=1;
		gameObject.SetActive(false);
		clickListener.EnableContols();
		GameObject.Find("Timer").GetComponent<Timer>().StartTimer();
	}
}
