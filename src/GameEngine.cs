/*
 * Runs one hidden-object level. Each HiddenObject registers through addMe, so allObjects is
 * created in Awake. realStart waits 0.1 s for those registrations, draws Prefs.I.NUM_OBJECTS of
 * them at random into gameObjects, kills the rest and starts the cutscenes. When the cutscenes
 * end, BeginGame records level progress, starts the drawn objects and makes five attempts to fill
 * the BoardPanel. Each accepted findObject removes an object, updates the board and adds the next
 * one; an empty gameObjects list triggers winSequence. miss counts wrong clicks into a decaying
 * timer that shows a popup when it overflows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using HiddenObjectSpace;

public class GameEngine : MonoBehaviour {

	/// <summary>
	/// allObjects holds every registered object until realStart, then is set to null. gameObjects
	/// holds the drawn objects not yet found, and activeGhosts holds the ghosts currently on the
	/// board.
	/// </summary>
	[HideInInspector]
	public List<HiddenObject> allObjects;
	[HideInInspector]
	public List<HiddenObject> gameObjects;
	[HideInInspector]
	public List<HiddenObject> activeGhosts;

	[Header("next scene or cutscene")]
	public string nextLevel = "Level1";

	private float missTimer;
	private float maxMissTimer = 5;

	private bool cutSceneOnly;

	public int currentLevel = 1;

	/// <summary>
	/// This is the number of addObjectToBoard calls BeginGame makes.
	/// </summary>
	private int maxBoardItems = 5;
	
	private AudioClip startLevelSound;
	private AudioClip endLevelSound;
	private AudioClip applauseSound;
	
	private BoardPanel boardPanel;
	
	private HintEffectScr hintEffect;
	private FindEffectScr findEffect;

	/// <summary>
	/// This is false for 0.5 s after each accepted find, and findObject rejects clicks during that
	/// time.
	/// </summary>
	private bool readyTofind = true;
	

	void Awake () {
		allObjects = new List<HiddenObject>();
	}

	public void addMe(HiddenObject obj){
		allObjects.Add (obj);
	}

	// Use this for initialization
	void Start () {
		
		if(GameObject.Find("hintEffect") != null){
			hintEffect = GameObject.Find("hintEffect").GetComponent<HintEffectScr>();
		}
		
		if(GameObject.Find("findEffect") != null){
			findEffect = GameObject.Find("findEffect").GetComponent<FindEffectScr>();
		}
				
		startLevelSound = Resources.Load(Texts.I.beginGameAudio) as AudioClip;
		applauseSound = Resources.Load(Texts.I.applauseSound) as AudioClip;	

		
		// Integer Random.Range(0, 2) returns 0 or 1, so each end-of-level sound is equally likely.
		if(Random.Range(0, 2) == 1){
			endLevelSound = Resources.Load(Texts.I.finishGameAudio1) as AudioClip;
		}else{
			endLevelSound = Resources.Load(Texts.I.finishGameAudio2) as AudioClip;	
		}
		
		StartCoroutine("realStart");
	}
	
	IEnumerator realStart(){
		
		yield return new WaitForSeconds(0.1f);
		if (allObjects.Count > 0) {
			
			//prefs
			int num = Prefs.I.NUM_OBJECTS;
			// The count is clamped to what registered; for example, NUM_OBJECTS 10 with 6
			// registered draws 6.
			if (num > allObjects.Count) {
				num = allObjects.Count;
			}
			
			gameObjects = new List<HiddenObject> ();
			
			activeGhosts = new List<HiddenObject> ();
			
			for (int i = 0; i < num; i++) {
				int rnd = Random.Range (0, allObjects.Count);

				gameObjects.Add (allObjects [rnd]);
				// Removing the chosen entry makes the draw without replacement, and the leftover
				// entries are the ones killed below.
				allObjects.RemoveAt (rnd);
			}

			foreach (HiddenObject obj in allObjects) {
				// Unity's bool conversion skips entries whose object is already destroyed.
				if (obj) {
					obj.Kill ();
				}
			}
			allObjects = null;
		} else {
			// With no registered objects, the scene is cutscene-only, and BeginGame loads the next
			// scene instead of playing.
			cutSceneOnly=true;

		}
		GetComponent<CutScenesPlayer> ().startCutscenes ();
	}
	
	public void BeginGame(){
		if (cutSceneOnly) {
			getNextScene ();
		} else {
			//save
			
			if (currentLevel > Prefs.I.LEVELS_OPEN) {
				Prefs.I.LEVELS_OPEN = currentLevel;
				Prefs.I.save();
			}
			
			
			SoundManager.play (startLevelSound, 1.5f, 0);
			
			if(GameObject.Find("Button_home") != null){
				GameObject.Find ("Button_home").SendMessage ("fadeIn");
			}
			GameObject.Find ("Button_proceed").SendMessage ("fadeOut");

			
			
			boardPanel = GetComponent<BoardPanel> ();
			
			foreach (HiddenObject obj in gameObjects) {
				obj.started = true;
			}
			
			if (GameObject.Find ("nullObject") != null) {
				GameObject.Find ("nullObject").GetComponent<SimClickButton> ().started = true;
			}
			
			for (int i = 0; i < maxBoardItems; i++) {
				addObjectToBoard ();
			}
		}
	}
	
	IEnumerator winSequence(){
		SoundManager.play (endLevelSound, 1, 0);
		SoundManager.play (applauseSound, 1, 0);
		if (GameObject.Find ("nullObject") != null) {
			GameObject.Find("nullObject").GetComponent<SimClickButton>().started = false;
		}
		if(GameObject.Find("Button_home") != null){
			GameObject.Find("Button_home").SendMessage("fadeOut");
		}
		
		if(hintEffect != null) Destroy(hintEffect.getReference());
		if(findEffect != null) Destroy(findEffect.getReference());
		GameObject.Find("winAnim").SendMessage("play");
		yield return new WaitForSeconds(5f);		
		getNextScene();
	}
	
	void getNextScene(){
		LevelManager.I.getNextScene(nextLevel);
		Destroy (gameObject);
	}
	
	/// <summary>
	/// Walks gameObjects in order and puts at most one entry on the board: the first non-ghost not
	/// yet enabled, or the first ghost not in activeGhosts. Putting a ghost up while none is active
	/// first enables every HiddenObject tagged "ghost". If every remaining object is already on the
	/// board, nothing is added; an empty list starts the win sequence.
	/// </summary>
	void addObjectToBoard(){
		if(gameObjects.Count > 0){
			
			for(int i=0;i<gameObjects.Count;i++){
				HiddenObject obj = gameObjects[i];

				if(obj.ghost){
					if(!activeGhosts.Contains(obj)){

						if(activeGhosts.Count < 1){
							GameObject[] ghosts = GameObject.FindGameObjectsWithTag("ghost");
							foreach(GameObject ghost in ghosts){
								ghost.GetComponent<HiddenObject>().enabled=true;
							}
						}

						activeGhosts.Add(obj);
						obj.enabled = true;
						boardPanel.addObject(new HiddenObjectInfo(obj));
						break;
					}
				}else{
					if(!obj.enabled){
						obj.enabled = true;
						boardPanel.addObject(new HiddenObjectInfo(obj));
						break;
					}
				}
			}
		}else{
			StartCoroutine("winSequence");
		}
	}
	
	public void miss(){
		
		if (hintEffect != null) hintEffect.stopAnim ();
		
		// Each miss adds 3 to the decaying timer until it overflows. For example, the first miss
		// sets 3; a second at 2.5 left gives 5.5; a third at 5.3 is not below 5, so the popup
		// plays.
		if (missTimer <= 0) {
			missTimer = 3;
			
			StartCoroutine ("missDelay");
		} else if (missTimer < maxMissTimer) {
			missTimer += 3;
		} else {
			
			StopCoroutine ("missDelay");
			StopCoroutine ("missOut");
			StartCoroutine ("missOut");
		}
	}
	
	IEnumerator missDelay(){
		while(missTimer > 0){
			missTimer -= Time.deltaTime;
			yield return null;
		}
	}
	
	IEnumerator missOut(){
		GameObject.Find("popup_miss").GetComponent<Animator>().Play("popup_miss", -1, 0);
		
		// The popup countdown is set just under maxMissTimer and decremented here, because
		// missDelay was stopped.
		missTimer = maxMissTimer - 0.1f;
		while(missTimer > 0){
			missTimer -= Time.deltaTime;
			yield return null;
		}
		
		missTimer = 0;
	}
	
	//hint for ghosts
	public HiddenObjectInfo getghostInfo(){
		// Returns the first ghost in gameObjects order, or null when no ghost is active.
		if(activeGhosts.Count > 0){
			foreach(HiddenObject obj in gameObjects){
				if(obj.ghost){
					return new HiddenObjectInfo(obj);
				}
			}
		}
		return null;
	}
	
	//возвращает результат и тру - можно делать новый игровой объект
	public bool findObject(HiddenObject obj){
		// Returns false while the 0.5 s delay runs; in that case nothing is removed and the board
		// is unchanged.
		if (readyTofind) {
			
			if (hintEffect != null) hintEffect.stopAnim ();
			
			if (findEffect != null) {
				findEffect.getReference().transform.parent = obj.getReference().transform.parent;
				findEffect.playAnim (obj.getPosition ());
			}
			
			
			if (obj.ghost) {
				if (activeGhosts.Contains (obj)) {
					activeGhosts.Remove (obj);
				} else {
					// If the found ghost is not among the active ones, the oldest active ghost is
					// removed instead, so the active count still drops by one.
					activeGhosts.RemoveAt(0);
				}
				
				gameObjects.Remove (obj);	
				boardPanel.findObject (new HiddenObjectInfo (obj));

				// Finding the last active ghost disables every ghost-tagged object until
				// addObjectToBoard puts a new ghost up.
				if(activeGhosts.Count < 1){
					GameObject[] ghosts = GameObject.FindGameObjectsWithTag("ghost");
					foreach(GameObject ghost in ghosts){
						ghost.GetComponent<HiddenObject>().enabled=false;
					}
				}
			} else {
				gameObjects.Remove (obj);
				boardPanel.findObject (new HiddenObjectInfo (obj));
			}
			
			// The refill runs after the board update; if gameObjects is now empty, this starts
			// winSequence.
			addObjectToBoard ();

			
			StartCoroutine("readyToFindDelay");
			return true;
		}
		
		return false;
	}
	
	IEnumerator readyToFindDelay(){
		readyTofind = false;
		
		yield return new WaitForSeconds(0.5f);
		readyTofind = true;
	}
}
