/*
 * Plays the horse and interface sounds. Awake adds one AudioSource per clip to this game object,
 * each with a fixed volume. playMusic maps an integer code to one of those sources and starts it,
 * but only while StaticVariables.soundsEnabled is true. Callers pass either AudioFiles values or
 * the raw codes 2, 3 and 4, which have no member in the enum. With sounds off, the one code that
 * does anything is NOTHING, which stops the background music; stopWalkingSound stops the three
 * gait sounds whatever the switch says.
 */
using UnityEngine;

/// <summary>
/// Codes compared against the int given to playMusic; EAT_MUSIC plays the sniff clip and JUMP_MUSIC
/// the back-leg clip, while codes 2, 3 and 4 are matched as bare numbers.
/// </summary>
public enum AudioFiles {
    NOTHING=-2,
	BACKGORUND_MUSIC=-1,
	STAND_MUSIC=0,
	EAT_MUSIC=1,
	GENERIC_COLLDIER_COLLIDE=9,
    TROT_MUSIC=5,
    WALK_MUSIC=6,
    RUN_MUSIC=7,
    SINGLE_WHEEN_MUSIC=8,
	JUMP_MUSIC=11,
	TIRED_MUSIC=12
}
public class AudioScript : MonoBehaviour {
	
	public AudioClip backLegClip;
    public AudioClip breathingClip;
	
	public AudioClip bgMusic;
	public AudioClip horseStandClip;
	public AudioClip SniffClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
	
	private AudioSource backLegSource = null;
    private AudioSource breathingSource = null;
	
	private AudioSource bgMusicAudioSource = null;
	private AudioSource horseStandSource = null;
	private AudioSource sniffSource = null;
	private AudioSource kickGroundSource = null;
	private AudioSource lookAroundSource = null;
	private AudioSource eatingSource = null;
	private AudioSource buttonClickSource = null;
	private AudioSource trotClipSource=null;
	private AudioSource walkSource=null;
	private AudioSource runSource=null;
	private AudioSource crashSource = null;
	private AudioSource singleWheenSource = null;
	void Start () {
	
	}
	
	/// <summary>
	/// Each call adds another AudioSource component to this game object, and the returned
	/// reference, kept in a field, is the only handle to it.
	/// </summary>
	private AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol)
	{
		AudioSource audioSrc = (AudioSource)this.gameObject.AddComponent("AudioSource");
		audioSrc.clip = clip;
		audioSrc.loop = loop;
		audioSrc.playOnAwake = playAwake;
		audioSrc.volume = vol;
		return audioSrc;
		
	}
	
	/// <summary>
	/// Awake runs before any Start in the scene, so the sources exist when ClickListeners.Start
	/// asks for the background music.
	/// </summary>
	void Awake()
	{
		
		// Only the background music loops. Each source is added after it would have woken, so its
		// play-on-awake flag starts nothing: every source, the music too, is started by playMusic, so
		// the sound switch holds.
		bgMusicAudioSource = getAudioSource(bgMusic,true,true,0.5f);
		horseStandSource = getAudioSource(horseStandClip,false,false,0.2f);
		sniffSource = getAudioSource(SniffClip,false,false,0.3f);
		kickGroundSource = getAudioSource(kickGroundClip,false,false,0.3f);
		lookAroundSource = getAudioSource(lookAroundClip,false,false,1f);
		eatingSource = getAudioSource(eatingClip,false,false,0.5f);
		trotClipSource = getAudioSource(trotClip,false,false,0.1f);
		walkSource = getAudioSource(walkClip,false,false,0.1f);
		crashSource = getAudioSource(crashClip,false,false,1f);
		runSource = getAudioSource(runClip,false,false,0.1f);
		singleWheenSource = getAudioSource(singleWheenClip,false,false,0.5f);
		backLegSource = getAudioSource(backLegClip,false,false,1f);
        breathingSource = getAudioSource(breathingClip, false, false, 0.1f);
		
		buttonClickSource = getAudioSource(buttonClick,false,false,1f);
		
	}
	
	/// <summary>
	/// Matches the code against each case in turn and plays at most one source. Example:
	/// playMusic(2) plays the eating clip, as called from startEatingAnimation and UpdateScore,
	/// while playMusic(1) plays the sniff clip.
	/// </summary>
	public void playMusic (int animation) {
		if(StaticVariables.soundsEnabled)
		{
			if(animation==(int)AudioFiles.STAND_MUSIC)
				horseStandSource.Play();
			else if(animation == (int)AudioFiles.EAT_MUSIC){
				sniffSource.Play();
			}
			else if(animation == 3){
				kickGroundSource.Play();
			}
			else if(animation == 4){
				lookAroundSource.Play();
			}
			else if(animation == 2)
			{
				eatingSource.Play();
			}
			else if(animation == (int)AudioFiles.BACKGORUND_MUSIC)
				bgMusicAudioSource.Play();
			else if(animation ==(int)AudioFiles.TROT_MUSIC)
			{
				// The trot, walk and run sounds start only when not already playing, and not during a
				// jump or rear-up.
				if(!trotClipSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
				{
					trotClipSource.Play();
				}
			}
			else if(animation == (int)AudioFiles.WALK_MUSIC )
			{
				if(!walkSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
				{
					walkSource.Play();
				}
			}
			else if(animation == (int)AudioFiles.RUN_MUSIC)
			{
				if(!runSource.isPlaying && !StaticVariables.isHorseAnimatingJumporRearUp && !StaticVariables.isStandAnimRunning)
				{
					runSource.Play();
				}
			}
			else if(animation == (int)AudioFiles.SINGLE_WHEEN_MUSIC)
				singleWheenSource.Play();
			else if(animation == (int)AudioFiles.GENERIC_COLLDIER_COLLIDE)
			{
				// The crash and breathing sounds are not restarted while they are still playing,
				// so repeated calls during one sound are ignored.
				if(!crashSource.isPlaying)
					crashSource.Play();
			}
			else if(animation == (int)AudioFiles.JUMP_MUSIC)
			{
				backLegSource.Play();
			} else if(animation == (int)AudioFiles.TIRED_MUSIC)
			{
				if(!breathingSource.isPlaying)
					breathingSource.Play();
			}
		}
		else
		{
			// With sounds disabled every other code is ignored, and nothing here restarts the
			// music when sounds come back on.
			if(animation == (int)AudioFiles.NOTHING)
				bgMusicAudioSource.Stop();
		}
		
	}
	
	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled)
		{
			buttonClickSource.Play();
		}
	}

	/// <summary>
	/// Works whether or not sounds are enabled, silencing all three gait sounds at once.
	/// </summary>
	public void stopWalkingSound()
	{
		trotClipSource.Stop();
		walkSource.Stop();
		runSource.Stop();
	}
}
