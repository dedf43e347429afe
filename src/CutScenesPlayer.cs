/*
 * Plays a numbered cutscene as a chain of text-and-voice steps, then hands control to
 * GameEngine.BeginGame. Start copies the non-null text and audio entries from row cutsceneNumber
 * of the Texts.I tables. startCutscene shows one step, then restarts itself for the next index.
 * proceed is true only while steps are running, so skipScene does nothing before the start or
 * after the last step. A cutsceneNumber of -1 just waits advancedDelay before starting the game.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutScenesPlayer : MonoBehaviour {
	[Header("index of cutscene taken")]
	public int cutsceneNumber = 1;
	public float advancedDelay;

	private float minDelay = 1f;

	private List<string> story;
	private List<string> storyAudio;

	private int currScene;

	private AudioSource aso;

	private float vol = 2f;

	private bool proceed;

	// Use this for initialization
	void Start () {
		if (cutsceneNumber != -1) {
			// GetLength(1) gives the number of columns. Null cells are dropped separately from
			// each table, so story and storyAudio can end up different lengths.
			int len = Texts.I.story.GetLength (1);
			story = new List<string> ();
			storyAudio = new List<string> ();
			for (int i = 0; i < len; i++) {
				if (Texts.I.story [cutsceneNumber, i] != null) {
					story.Add (Texts.I.story [cutsceneNumber, i]);
				}
				if (Texts.I.storyAudio [cutsceneNumber, i] != null) {
					storyAudio.Add (Texts.I.storyAudio [cutsceneNumber, i]);
				}

			}
		} else {
		
		}



	}

	public void startCutscenes(){
		StartCoroutine ("startCutscene");
	}


	public void skipScene(){
		if (proceed) {
			StartCoroutine("skipCutscene");
		}
	}
	
	IEnumerator startCutscene () {
		if (cutsceneNumber != -1) {

			proceed=true;

			AudioClip snd = Resources.Load (storyAudio [currScene]) as AudioClip;
			float realDelay = snd.length;
			// A step lasts as long as its voice clip, but at least minDelay; for example, a 0.6 s
			// clip still holds the text for 1 s.
			if (minDelay > realDelay) {
				realDelay = minDelay;
			}

			// The pause is 1 + advancedDelay/2 before and after each step; advancedDelay 2 gives 2
			// s each.
			yield return new WaitForSeconds (1+ advancedDelay * 0.5f);
			aso = SoundManager.play (snd, vol, 0, false);

		
			GameObject.Find ("CutsceneText").SendMessage ("fadeIn", story [currScene]);

			yield return new WaitForSeconds (realDelay);
			GameObject.Find ("CutsceneText").SendMessage ("fadeOut");

			yield return new WaitForSeconds (1+ advancedDelay * 0.5f);


			currScene++;
			if (currScene < story.Count) {
				StartCoroutine ("startCutscene");
			} else {
				proceed=false;
				GetComponent<GameEngine> ().BeginGame ();
			}
		} else {
			yield return new WaitForSeconds(advancedDelay);
			GetComponent<GameEngine>().BeginGame();
		}
	}

	/// <summary>
	/// Stops the current voice and step, waits 1 s for the text to fade, then advances exactly as a
	/// finished step does.
	/// </summary>
	IEnumerator skipCutscene(){
		proceed = false;
		SoundManager.stop (aso);
		StopCoroutine ("startCutscene");
		GameObject.Find ("CutsceneText").SendMessage ("fadeOut");
		yield return new WaitForSeconds (1);
		currScene++;
		if (currScene < story.Count) {
			StartCoroutine ("startCutscene");
		} else {
			proceed=false;
			GetComponent<GameEngine> ().BeginGame ();
		}
	}
}
