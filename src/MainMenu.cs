using UnityEngine;

public class MainMenu : MonoBehaviour {
public GameObject Quest;
public GameObject Endless;
public GameObject Sound;
private AudioScript mAudioScript;

/// <summary>
/// Use this for initialization
/// </summary>
void Start () {
		// Needs an object named "Main Camera" carrying an AudioScript, as SelectionClickListeners does.
		mAudioScript = GameObject.Find("Main Camera").GetComponent<AudioScript>();
		// Each button plays the click sound on touch down and acts on touch up.
		Quest.GetComponent<DialogButton>().TouchDown_Click_Event += ButtonClickListener;
		Quest.GetComponent<DialogButton>().TouchUp_Click_Event += QuestUpClickListener;
		Endless.GetComponent<DialogButton>().TouchDown_Click_Event += ButtonClickListener;
		Endless.GetComponent<DialogButton>().TouchUp_Click_Event += EndlessUpClickListener;
		Sound.GetComponent<DialogButton>().TouchDown_Click_Event += ButtonClickListener;
		Sound.GetComponent<DialogButton>().TouchUp_Click_Event += SoundUpClickListener;
		mAudioScript.playMusic ((int)AudioFiles.BACKGORUND_MUSIC);
}

void ButtonClickListener (GameObject sender)
{
	mAudioScript.playButtonClickSound ();
}

void QuestUpClickListener (GameObject sender)
{
	GameController.QuestMode = true;
	Application.LoadLevel("LevelSelection");
}

void EndlessUpClickListener (GameObject sender)
{
	GameController.QuestMode = false;
	Application.LoadLevel("Selection");
}

void SoundUpClickListener (GameObject sender)
{
	// Sound off stops the music, which AudioScript allows only once sounds are disabled; the button
	// shows its selected sprite while off.
	StaticVariables.soundsEnabled = !StaticVariables.soundsEnabled;
	if (StaticVariables.soundsEnabled)
	{
		mAudioScript.playMusic ((int)AudioFiles.BACKGORUND_MUSIC);
		Sound.GetComponent<DialogButton>().Normal();
	}
	else
	{
		mAudioScript.playMusic ((int)AudioFiles.NOTHING);
		Sound.GetComponent<DialogButton>().Selected();
	}
}
}
