/*
 * Drives a selection screen with four horse buttons. On start it takes the AudioScript from the
 * object named "Main Camera", subscribes a press and a release handler to each button's
 * DialogButton, and starts the background music. A press only plays the click sound, and a release
 * loads "Scene1" and records the chosen horse in ClickListeners.HorseID.
 */
using UnityEngine;

public class SelectionClickListeners : MonoBehaviour {
public GameObject Horse1;
public GameObject Horse2;
public GameObject Horse3;
public GameObject Horse4;
private AudioScript mAudioScript;

/// <summary>
/// Use this for initialization
/// </summary>
void Start () {
		// The AudioScript must be on the object named "Main Camera"; otherwise this and every
		// later sound call throws.
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		Horse1.GetComponent<DialogButton>().TouchDown_Click_Event += Horse1ClickListener;
		Horse1.GetComponent<DialogButton>().TouchUp_Click_Event += Horse1UpClickListener;
		Horse2.GetComponent<DialogButton>().TouchDown_Click_Event += Horse2ClickListener;
		Horse2.GetComponent<DialogButton>().TouchUp_Click_Event += Horse2UpClickListener;
		Horse3.GetComponent<DialogButton>().TouchDown_Click_Event += Horse3ClickListener;
		Horse3.GetComponent<DialogButton>().TouchUp_Click_Event += Horse3UpClickListener;
		Horse4.GetComponent<DialogButton>().TouchDown_Click_Event += Horse4ClickListener;
		Horse4.GetComponent<DialogButton>().TouchUp_Click_Event += Horse4UpClickListener;
		mAudioScript.playMusic ((int)AudioFiles.BACKGORUND_MUSIC);
}

void Horse1ClickListener (GameObject sender)
{
	mAudioScript.playButtonClickSound ();
}

/// <summary>
/// Release handler for the first button. HorseID is a static field, so the 1 written here outlives
/// the scene change and can be read by the loaded scene. The other three release handlers differ
/// only in writing 2, 3 or 4.
/// </summary>
void Horse1UpClickListener (GameObject sender)
{
	Application.LoadLevel("Scene1");
	ClickListeners.HorseID=1;
}

void Horse2ClickListener (GameObject sender)
{
	mAudioScript.playButtonClickSound ();
}

void Horse2UpClickListener (GameObject sender)
{
	Application.LoadLevel("Scene1");
	ClickListeners.HorseID=2;
}

void Horse3ClickListener (GameObject sender)
{
	mAudioScript.playButtonClickSound ();
}

void Horse3UpClickListener (GameObject sender)
{
	Application.LoadLevel("Scene1");
	ClickListeners.HorseID=3;
}

void Horse4ClickListener (GameObject sender)
{
	mAudioScript.playButtonClickSound ();
}

void Horse4UpClickListener (GameObject sender)
{
	Application.LoadLevel("Scene1");
	ClickListeners.HorseID=4;
}
}
