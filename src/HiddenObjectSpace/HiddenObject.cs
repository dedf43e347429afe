/*
 * Makes a sprite a clickable hidden object that registers with the GameEngine on the "GameLogic"
 * object at Start. A click while started and enabled asks the engine's findObject whether it
 * counts as found; if so, the object plays a sound and fades out, then destroys itself. A click
 * while started but not enabled plays a miss sound and reports a miss to the engine.
 * HiddenObjectInfo copies position, object reference, icon and ghost flag into a plain record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace HiddenObjectSpace{
    
    public class HiddenObject : MonoBehaviour
    {

        public Sprite boardIcon;
        public bool ghost;
        [HideInInspector]
        public bool started;
        [HideInInspector]
        public bool enabled;
        [HideInInspector]
        public bool ghostin;

        SpriteRenderer spriteRenderer;
        Color oldColor;

        GameEngine gameEngine;

        void Awake()
        {
            // The "ghost" tag forces ghost on; otherwise the inspector value stays.
            if (this.gameObject.tag == "ghost")
            {
                ghost = true;
            }
            spriteRenderer = GetComponent<SpriteRenderer>();
            // The colour is cached so the fade keeps its RGB and changes only alpha.
            oldColor = spriteRenderer.color;
        }

        void Start()
        {
            gameEngine = GameObject.Find("GameLogic").GetComponent<GameEngine>();
            gameEngine.addMe(this);
        }

        //Нажатие на объект
        void OnMouseDown()
        {
            if (started)
            {
                if (this.enabled == true)
                {
                    if (gameEngine.findObject(this))
                    {
                        SoundManager.I.playCustom("find", 1f, 0, false);
                        StartCoroutine("fade");
                        // Cleared so further clicks during the fade do nothing.
                        started = false;
                    }
                }
                else
                {
                    SoundManager.I.playCustom("missed", 1f, 0f, false);
                    gameEngine.miss();
                }
            }
        }

        IEnumerator fade()
        {
            float t = 0;
            while (t < 1f)
            {
                spriteRenderer.color = new Color(oldColor.r, oldColor.g, oldColor.b, Mathf.Lerp(1f, 0f, t));
                // t grows by frame time, so the fade lasts about one second: alpha goes from 1 to
                // 0 as t runs from 0 to 1.
                t += Time.deltaTime / 1f;
                yield return null;
            }
            Destroy(gameObject);
        }

        // Уничтожить текущий Объект
        public void Kill()
        {
            Destroy(gameObject);
        }

        //Получить позицию
        public Vector3 getPosition()
        {
            return this.transform.localPosition;
        }

        //Получить информацию по Объекту
        public GameObject getReference()
        {
            return this.gameObject;
        }

        //Получить иконку для показа в списке для поиска
        public Sprite getBoardIcon()
        {
            return boardIcon;
        }
    }

    /// <summary>
    /// Класс содержит информацию по искомому объекту
    /// </summary>
    public class HiddenObjectInfo
    {
        public Vector3 stagePos;

        public GameObject referenceObject;

        public Sprite boardIcon;

        public bool ghost;

        //Конструктор класса
        public HiddenObjectInfo(HiddenObject obj)
        {
            // A null argument leaves every field at its default.
            if (obj != null)
            {
                stagePos = obj.getPosition();
                referenceObject = obj.getReference();
                boardIcon = obj.getBoardIcon();
                ghost = obj.ghost;
            }
        }
    }
    
}
