/*
 * Builds a row of board buttons along the bottom of the "UI" canvas and places hidden-object
 * entries into them. addObject fills the first button whose obj is null, and on first use it calls
 * Activate to build the row, so btns exists before findObject or reload touch it. findObject
 * locates the matching entry (by referenceObject, or any ghost for a ghost) and calls findIt on it
 * with the entry to its right. It then calls moveIt on each later filled button, passing that
 * button's right neighbour. startHinting plays the shared hint effect once, then reload feeds
 * every button a progress value from 0 to 1 over 20 seconds before another hint is allowed.
 */
using UnityEngine;
using System.Collections;
using HiddenObjectSpace;

public class BoardPanel : MonoBehaviour {


	public int num = 5;
	public float offset = 96f;

	private float hintTime;
	private float hintTimeMax;
	private float sWidth;
	private float sHeight;
	private float step;
	private float firstX;

	public Sprite ghostIcon;

	private bool hasEmptyPlace;
	private bool hintReady = true;
	private GameObject[] btns;

	public GameObject boardBtn;

	private HintEffectScr hintEffect;


	void Awake(){

	}

	// Use this for initialization
	void Start () {
		if(GameObject.Find("hintEffect") != null){
			hintEffect = GameObject.Find("hintEffect").GetComponent<HintEffectScr>();
		}

	}
		

	//Инициализация
	public void Activate () {

		GameObject root = GameObject.Find("UI");

		//Параметры рута
		sWidth = root.GetComponent<RectTransform> ().rect.width;
		sHeight = root.GetComponent<RectTransform> ().rect.height;

		hintTimeMax = 7f;
		hintTime = 0;

		//Задаем шаг расстановки кнопочек по иксу
		firstX = -sWidth*0.5f + offset;
		// The buttons run evenly from firstX to -firstX. For example, with width 1000, offset 96
		// and num 5, firstX = -404 and step = 808/4 = 202, giving x = -404, -202, 0, 202, 404.
		step = (sWidth - offset*2f)/(num - 1);

		btns = new GameObject[num];

		for(int i = 0; i < num; i++){
			GameObject newBtn = Instantiate(boardBtn);
			newBtn.transform.SetParent(root.transform);
			newBtn.transform.localPosition = new Vector3(firstX + step*i, -sHeight*.5f + offset, 0);

			BoardButtonScript script = newBtn.GetComponent<BoardButtonScript>();
			script.step = step;
			// maxX is the rightmost button's x, the mirror of firstX (404 in the example above).
			script.maxX = firstX*-1;

			btns[i] = newBtn;
		}
	}

	//Добавление предмета для новых объектов
	public void addObject(HiddenObjectInfo obj){

		// On the first call the row does not exist yet, so it is built and this entry goes
		// straight into slot 0.
		if (btns == null) {
			Activate();

			if(obj.ghost){
				btns[0].GetComponent<BoardButtonScript>().setGhost(ghostIcon);
			}else{
				btns[0].GetComponent<BoardButtonScript>().setIt(obj);
			}
		} else {
			//Дейк финдинг пустого места
			foreach(GameObject mybtn in btns){
				BoardButtonScript script = mybtn.GetComponent<BoardButtonScript>();
				// An empty slot is one whose obj is null; if no slot is empty, the entry is not
				// placed.
				if(script.obj == null){
					if(obj.ghost){
						script.setGhost(ghostIcon);
					}else{
						script.setIt(obj);
					}
					break;
				}
			}				
		}

	}

	//Ищем


	public void findObject(HiddenObjectInfo obj){

		bool found = false;

		for(int i=0;i<btns.Length;i++){
			BoardButtonScript script = btns[i].GetComponent<BoardButtonScript>();
			HiddenObjectInfo nextObj;

			// The last button has no right neighbour, so it receives null.
			if(i < btns.Length-1){
				nextObj = btns[i+1].GetComponent<BoardButtonScript>().obj;
			}else{
				nextObj = null;
			}

			if (nextObj != null && !nextObj.ghost) {
					print ("next " + nextObj.referenceObject.name);
			}

			if(!found){
				if(obj.ghost){
					//призрак для нолла
					if(script.obj.ghost){
						found = true;
						script.findIt(nextObj);
					}
				}else{
					if(script.obj.referenceObject == obj.referenceObject){
						found = true;
						script.findIt(nextObj);
					}
				}
			}else{
				// Once the match is found, every later filled button is told to move, each given
				// the entry of the button to its right.
				if(script.obj != null){
					script.moveIt(nextObj);
				}
			}

		}

	}


	public void startHinting(HiddenObjectInfo obj){
		if (hintReady) {
			if(obj.ghost){
				// For a ghost hint, the position comes from the first remaining ghost that
				// GameEngine reports.
				obj = GetComponent<GameEngine>().getghostInfo();
			}
			print ("hinting "+obj);

				Vector3 pos=obj.stagePos;
				// The effect is parented under the target's parent before playing at its stagePos.
				hintEffect.getReference().transform.parent = obj.referenceObject.transform.parent;
				hintEffect.playAnim (pos);

				StartCoroutine("reload");
			
			// This stays false until reload finishes, so repeated hint requests during those 20
			// seconds do nothing.
			hintReady = false;
		}
	}

	/// <summary>
	/// t grows by deltaTime/20 each frame, so it reaches 1 after about 20 seconds (about 0.00083
	/// per frame at 60 fps). The final reload(1) sets the end state, because the last t in the loop
	/// can exceed 1.
	/// </summary>
	IEnumerator reload(){
		float dur = 20f;

		float t = 0;

		while(t<1){
			t+= Time.deltaTime/dur;
			foreach(GameObject mybtn in btns){
				mybtn.GetComponent<BoardButtonScript>().reload(t);
			}
			yield return null;
		}

		foreach (GameObject mybtn in btns) {
				mybtn.GetComponent<BoardButtonScript>().reload(1);
			}
		hintReady = true;
	}










}
