/*
 * Turns a set of inspector-assigned clips into ready-made AudioSources and plays them by numeric
 * code. Awake builds one source per clip on this GameObject through getAudioSource. Later calls to
 * playMusic, playButtonClickSound and stopWalkingSound act only on those stored sources, so Awake
 * must run before any of them. A global StaticVariables.soundsEnabled flag decides whether
 * anything new may start.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {
	public AudioClip fireClip;
	public AudioClip Playerdeathclip;
	public AudioClip soldierdeathClip;
	public AudioClip bgMusic;
	public AudioClip soldierfireClip;
	public AudioClip ShowClip;
	public AudioClip reloadClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip trotClip;
	public AudioClip sniperClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;
	public AudioClip goClip;
	public AudioClip ReadyClip;

	
	private AudioSource fireSource;
	private AudioSource PlayerdeathSource;
	private AudioSource soldierdeathSource;
	private AudioSource bgMusicAudioSource;
	private AudioSource soldierfireSource;
	
	private AudioSource reloadSource;
	private AudioSource ShowSource;
	private AudioSource snorSource2;
	private AudioSource lookAroundSource;
	
	private AudioSource eatingSource;
	
	private AudioSource buttonClickSource;
	
	private AudioSource trotClipSource;
	private AudioSource sniperSource;
	private AudioSource runSource;
	private AudioSource crashSource;
	private AudioSource goSource;
	private AudioSource singleWheenSource;
	private AudioSource readySource;

	void Start () {
	
	}
	
	/// <summary>
	/// Each call adds a new AudioSource component to this GameObject, so every source lives and
	/// dies with it and calling this twice for one clip leaves two components.
	/// </summary>
	private AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol){
		
		AudioSource source = (AudioSource)(gameObject.AddComponent("AudioSource"));
		
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume = vol;
		return source;
		
	}
	

	
	/// <summary>
	/// Sources are built in Awake rather than Start because Unity runs every Awake before any
	/// Start, so other scripts may call playMusic from their own Start.
	/// </summary>
	void Awake () {
		
		bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);
		soldierfireSource = getAudioSource(soldierfireClip, false, false, 0.1f);
		PlayerdeathSource = getAudioSource(Playerdeathclip, false, false, 0.5f);
		ShowSource = getAudioSource(ShowClip, false, false, 1.0f);
		reloadSource = getAudioSource(reloadClip, false, false, 0.3f);
		lookAroundSource = getAudioSource(lookAroundClip, false, false, 1.0f);
		eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
		trotClipSource = getAudioSource(trotClip, false, false, 0.1f);
		sniperSource = getAudioSource(sniperClip, false, false, 5.0f);
		crashSource = getAudioSource(crashClip, false, false, 1.0f);
		goSource = getAudioSource(goClip, false, false, 1.0f);
		readySource = getAudioSource(ReadyClip, false, false, 1.0f);


		
		runSource = getAudioSource(runClip, false, false, 7.0f);
		runSource = getAudioSource(runClip, false, false, 0.5f);
		singleWheenSource = getAudioSource(singleWheenClip, false, false, 0.5f);

		fireSource = getAudioSource (fireClip, false, false, 0.8f);
		soldierdeathSource = getAudioSource(soldierdeathClip, false, false, 0.9f);
		buttonClickSource = getAudioSource (buttonClick, false, false, 1.0f);
		
	}
	
	/// <summary>
	/// Maps an integer code to one source: -1 is background music, 0 to 9 and 11 to 15 are effects.
	/// Codes with no branch, such as 10, do nothing.
	/// </summary>
	public void playMusic(int code){
		
		if (StaticVariables.soundsEnabled) {
			
			
			if (code == 0) {
				// The isPlaying guard keeps a call repeated every frame from restarting the clip,
				// so code 0 sounds once until the clip ends.
				if (!soldierfireSource.isPlaying)
					soldierfireSource.Play();
			}
			else if (code == 1) {
				if (!ShowSource.isPlaying)
					ShowSource.Play();
			}
			else if (code == 3) {
				
				if (!reloadSource.isPlaying)
					reloadSource.Play();
			
			}
			else if (code == 4) {
				
				// Codes 4, 2 and 8 have no isPlaying guard, so each call restarts the clip from
				// its beginning.
				lookAroundSource.Play();
			
			}
			else if (code == 2) {
				
				eatingSource.Play();
				
			}
			
			else if (code == -1) {
				if (!bgMusicAudioSource.isPlaying)
					bgMusicAudioSource.Play();
				
			}
			else if (code == 5) {
				if (!trotClipSource.isPlaying) {
				
					trotClipSource.Play();
				}
				
			}
			else if (code == 6) {
				if (!sniperSource.isPlaying) {
				
					sniperSource.Play();
				}
				
			}
			else if (code == 7) {
				if (!runSource.isPlaying) {
				
					runSource.Play();
				}
				
			}
			else if (code == 8) {
			
				singleWheenSource.Play();
				
			}
			else if (code == 9) {
				if (!crashSource.isPlaying) {
					crashSource.Play();
				
				}
			
			}
			else if (code == 15) {
				if (!readySource.isPlaying) {
					readySource.Play();
				
				}
			
			}
			else if (code == 14) {
				if (!goSource.isPlaying) {
					goSource.Play();
				
				}
			
			}
			
	
			else if (code == 11) {
				
				if(!fireSource.isPlaying)
					fireSource.Play ();
				
			}
			else if (code == 12) {
				
				if(!soldierdeathSource.isPlaying)
					soldierdeathSource.Play ();
				
			}
			else if (code == 13) {
				
				if(!PlayerdeathSource.isPlaying)
					PlayerdeathSource.Play ();
				
			}
		} else {
			// Code -2 is only checked when sounds are disabled, so turning sound off and then
			// sending -2 silences music that is already running.
			if (code == -2) // for stopping BgMusic
				bgMusicAudioSource.Stop();
			
		}
	}
	
	public void playButtonClickSound(){
		
		// The click source is shared, so a second click while the first is still sounding restarts
		// it.
		if (StaticVariables.soundsEnabled) {
			
			buttonClickSource.Play();
		}
	}

	/// <summary>
	/// Stops both sources even when sounds are disabled; stopping a source that is not playing has
	/// no effect.
	/// </summary>
	public void stopWalkingSound(){

		runSource.Stop ();
		soldierfireSource.Stop ();

	}
}
