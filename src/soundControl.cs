/*
 * Central audio player: Start reads the saved music and sound switches, registers itself as the
 * shared instance, and adds one AudioSource per clip to its own GameObject. Other scripts reach it
 * through getInstance and call the play methods, which do nothing while isSound is false.
 * Background music is a looping source switched separately by the open and closed music methods.
 */
using UnityEngine;

public class soundControl : MonoBehaviour {
	//声音
	public AudioClip menu_background;

	public AudioClip addFouceClip;

	public AudioClip addScoreClip;
	
	public AudioClip minusScoreClip;
	
	public AudioClip successClip;
	
	public AudioClip loseClip;

	public AudioClip daojishiClip;

	public AudioClip addStarClip;

	public AudioClip bumpClip;

	public AudioClip frictionClip;

	private AudioSource menuBackgroundSource;

	private AudioSource successSource;
	
	private AudioSource loseSource;

	private AudioSource addFouceSource;

	private AudioSource addScoreSource;

	private AudioSource minusScoreSource;
	
	private AudioSource daojishiSource;

	private AudioSource addStarSource;

	private AudioSource bumpSource;

	private AudioSource frictionSource;

	public static soundControl m_soundCountrol;

	/// <summary>
	/// When true the background music plays: Start plays it, openMusic sets it and closedMusic
	/// clears it.
	/// </summary>
	public bool backgroundMusicTurnOff = true;

	public bool isSound = true;

	// Use this for initialization
	void Start () {
		// GetInt yields 0 for an unsaved key, so by default music and sound are on; a stored
		// nonzero value turns each off.
		if (PlayerPrefs.GetInt("music") == 0) {
			backgroundMusicTurnOff = true;
		} else {
			backgroundMusicTurnOff = false;
		}

		if (PlayerPrefs.GetInt ("sound") == 0) {
			isSound = true;
		} else {
			isSound = false;
		}
		
		// Set only in Start, so getInstance returns null to any caller that runs before this
		// component's Start.
		m_soundCountrol = this;

		// Each AddComponent adds a separate source, so different effects can overlap; only the
		// background source loops.
		menuBackgroundSource = gameObject.AddComponent<AudioSource>();
		menuBackgroundSource.clip = menu_background;
		menuBackgroundSource.volume = 0.7f;
		menuBackgroundSource.loop = true;

		addFouceSource = gameObject.AddComponent<AudioSource>();
		addFouceSource.clip = addFouceClip;
		addFouceSource.volume = 0.7f;
		addFouceSource.loop = false;

		addScoreSource = gameObject.AddComponent<AudioSource>();
		addScoreSource.clip = addScoreClip;
		addScoreSource.volume = 0.7f;
		addScoreSource.loop = false;

		minusScoreSource = gameObject.AddComponent<AudioSource>();
		minusScoreSource.clip = minusScoreClip;
		minusScoreSource.volume = 0.7f;
		minusScoreSource.loop = false;

		// Success, lose, bump and friction play at full volume, the rest at 0.7.
		successSource = gameObject.AddComponent<AudioSource>();
		successSource.clip = successClip;
		successSource.volume = 1f;
		successSource.loop = false;

		loseSource = gameObject.AddComponent<AudioSource>();
		loseSource.clip = loseClip;
		loseSource.volume = 1f;
		loseSource.loop = false;

		daojishiSource = gameObject.AddComponent<AudioSource>();
		daojishiSource.clip = daojishiClip;
		daojishiSource.volume = 0.7f;
		daojishiSource.loop = false;

		addStarSource = gameObject.AddComponent<AudioSource>();
		addStarSource.clip = addStarClip;
		addStarSource.volume = 0.7f;
		addStarSource.loop = false;

		bumpSource = gameObject.AddComponent<AudioSource>();
		bumpSource.clip = bumpClip;
		bumpSource.volume = 1f;
		bumpSource.loop = false;

		frictionSource = gameObject.AddComponent<AudioSource>();
		frictionSource.clip = frictionClip;
		frictionSource.volume = 1f;
		frictionSource.loop = false;

		if (backgroundMusicTurnOff) {
			menuBackgroundSource.Play();
		}
	}

	/// <summary>
	/// Calling Play on a source that is already playing restarts its clip from the beginning.
	/// </summary>
	public void playBump(){
		if(isSound)
			bumpSource.Play ();
	}

	public void playFriction(){
		if(isSound)
			frictionSource.Play ();
	}

	public void playAddFouce(){
		if (isSound) {
			addFouceSource.Play();
		}
	}

	public void playAddStar(){
		if(isSound)
			addStarSource.Play ();
	}

	public void playDaojishi(){
		if (isSound) {
			daojishiSource.Play();
		}
	}

	public void stopDaojishi(){
		if(isSound)
			daojishiSource.Stop();
	}

	public void playAddScore(){
		if (isSound) {
			addScoreSource.Play();
		}
	}

	public void playMinusScore(){
		if (isSound) {
			minusScoreSource.Play();
		}
	}

	public void playSuccess(){
		if (isSound) {
			successSource.Play();
		}
	}

	public void playLose(){
		if(isSound)
			loseSource.Play();
	}

	public static soundControl getInstance(){
		return m_soundCountrol;
	}

	/// <summary>
	/// Clears the flag as well as pausing, so only openMusic starts the music again.
	/// </summary>
	public void closedMusic(){
		backgroundMusicTurnOff = false;

		if(menuBackgroundSource.isPlaying)
			menuBackgroundSource.Pause();

	}

	/// <summary>
	/// Pauses without clearing backgroundMusicTurnOff, so the saved choice is kept while the music
	/// is silenced.
	/// </summary>
	public void LSclosedMusic(){
		if (menuBackgroundSource.isPlaying)
			menuBackgroundSource.Pause ();
	}

	public void openMusic(){
		backgroundMusicTurnOff = true;

		if (!menuBackgroundSource.isPlaying) {
			menuBackgroundSource.Play();
		}
	}

	/// <summary>
	/// Only the flag changes; effects already playing run until their clips end.
	/// </summary>
	public void closedSound(){
		isSound = false;
	}

	public void openSound(){
		isSound = true;
	}
}
