using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager I = null;

	/// <summary>
	/// Shared pool across all instances; sources are reused when idle and never removed.
	/// </summary>
	private static  AudioSource[] fxSource = new AudioSource[0];

	// Set by pauseAll: a paused source isn't playing, yet its clip must stay for unpauseAll.
	private static bool paused;

	public AudioClip clickButton;
	public AudioClip hintButton;
	public AudioClip missed;
	public AudioClip find;

	void Awake(){

		//Static instance of SoundManager which allows it to be accessed by any other script.
		if (I== null)
			I= this;
		
		//If instance already exists and it's not this:
		else if (I != this)
			Destroy (this);
	}

	public static AudioSource playLoop(AudioClip clip, float vol=1f,  float pan = 0f, bool loop=true){
		return play (clip, vol, pan, loop);
	}
	
	/// <summary>
	/// Reuses the first source that has no clip or, unless paused, has stopped; if all are busy,
	/// grows the pool by one. Example: three looping sources playing gives a fourth.
	/// </summary>
	public static AudioSource play(AudioClip clip, float vol=1f,  float pan = 0f, bool loop=false){
		AudioSource aSource=null;

		if (fxSource.Length < 1) {
			addSource();
		}

		bool sourceDone = false;
		foreach (AudioSource aso in fxSource) {

			if(aso.clip==null || (!aso.isPlaying && !paused)){
				sourceDone=true;
				setSource(aso, clip, vol, pan, loop);
				aSource = aso;
				break;
			}
		}
		
		if (!sourceDone){
			addSource();
			aSource = fxSource[fxSource.Length-1];
			setSource(aSource, clip, vol, pan, loop);
		}
		return aSource;
	}

	/// <summary>
	/// Unknown names leave clip null, which is still passed to play.
	/// </summary>
	public AudioSource playCustom(string clipName, float vol=1f,  float pan = 0f, bool loop=false){

		AudioClip clip=null;
		switch (clipName) {
		case("clickButton"):
			clip = clickButton;
			break;
		case("hintButton"):
			clip = hintButton;
			break;
		case("missed"):
			clip = missed;
			break;
		case("find"):
			clip = find;
			break;
		}

		return play (clip, vol, pan, loop);

	}
	
	public static void stop(AudioSource ausource){
		foreach (AudioSource aso in fxSource) {
			if(aso==ausource){
				aso.Stop();
			}
		}
	}
	
	public static void pauseAll(){
		paused = true;
		foreach (AudioSource aso in fxSource) {
			aso.Pause();
		}
	}

	public static void unpauseAll(){
		paused = false;
		foreach (AudioSource aso in fxSource) {
			aso.UnPause();
		}
	}

	public static void setVolume(AudioSource aso, float vol){
		foreach (AudioSource aSource in fxSource) {
			if(aso==aSource){
				aSource.volume=vol;
			}
		}
	}

	public static void setPan(AudioSource aso, float pan){
		foreach (AudioSource aSource in fxSource) {
			if(aso==aSource){
				aSource.panStereo=pan;
			}
		}
	}
	
	/// <summary>
	/// Grows the array by copying into one a slot longer; the new source lives on the first camera
	/// in the scene.
	/// </summary>
	private static void addSource(){
		int length = fxSource.Length;
		AudioSource[] buffer = new AudioSource[length+1];
		for(int i=0;i<length;i++){
			buffer[i] = fxSource[i];
		}
		AudioSource aso = Camera.allCameras[0].gameObject.AddComponent<AudioSource>();
		buffer[length] = aso;
		fxSource = buffer;
	}
	
	private static void setSource(AudioSource ausource, AudioClip clip, float vol, float pan, bool loop){
		ausource.loop = loop;
		ausource.clip = clip;
		ausource.volume = vol;
		ausource.panStereo = pan;
		ausource.Play();
	}
}
