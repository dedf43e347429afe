/*
 * Static object pool keyed by GameObject name. create hands out the first stored object for a
 * prefab's name, or instantiates a renamed copy, then parents and places it. flush parents an
 * object under the persistent POOL_CONTAINER and stores it in the first empty cell for its name,
 * growing the array when full. The dictionary and container exist only after a Pool Awake or
 * clear.
 */
using UnityEngine;
using System.Collections.Generic;  

public class Pool : MonoBehaviour {
	
	public static bool stats=true;
	
	static GameObject poolcontainer;
	static Dictionary<string,GameObject[]> pools;
	public static Pool I;
	
	public bool statisctics=true;
	
	void Awake(){
		if (I == null) {
			I = this;
			// A pool made again after its scene reloads keeps the container still there and its objects.
			if (!poolcontainer) pools = new Dictionary<string, GameObject[]>();
			// The inspector flag sets the static stats switch that gates every log line.
			stats = statisctics;
			if (!poolcontainer) poolcontainer = new GameObject();
			poolcontainer.name = "POOL_CONTAINER";
			DontDestroyOnLoad(poolcontainer);
			if(stats){
				Debug.Log("pool -> is on!");
			}
		} else if (I != this) {
			if(stats){
				Debug.Log("another pool -> deleted!");
			}
			Destroy(this);
		}
	}
	
	/// <summary>
    /// берёт объект из пула по имени префаба, а если его там нет - создаёт новый из префаба
    /// </summary>
    /// <param name="prefb">префаб, по имени которого ищется объект в пуле</param>
	public static GameObject create(GameObject prefb,Vector3 pos=default(Vector3),Transform parent_=null){
		string name_ = prefb.name;
		GameObject obj=null;
		if(stats){
			Debug.Log("---try to get object from pool---");
		}
		// An unknown name gets a one-cell empty array, so the scan finds nothing and a new object
		// is made.
		if(!pools.ContainsKey(name_)){
			pools[name_] = new GameObject[1];
		}
		GameObject[] poolscells = pools[name_];
		for (int c=0;c<poolscells.Length;++c){
            if (poolscells[c])
            {
                obj = poolscells[c];
                // The cell is emptied so the same object is not handed out twice.
                poolscells[c] = null;
				if(stats){
					Debug.Log("pool found ->  drag object to scene - ("+name_+")");
				}
                break;
            }
        }
		if(!obj){
			obj = Instantiate<GameObject>(prefb);
            // Renamed to drop the "(Clone)" suffix Instantiate adds, so flush files it under the
            // prefab's name.
            obj.name = name_;
			if(stats){
				Debug.Log("pool with same name not found -> create new one - and instantiate new object ("+name_+")");
			}
		}
		if(stats){
			Debug.Log("--- --- --- --- --- --- --- ---");
		}
		if(parent_!=null){
			obj.transform.parent = parent_;
		}
		// Without parent_, an object taken from the pool stays under POOL_CONTAINER and pos is
		// relative to it.
		obj.transform.localPosition = pos;
		return  obj;
		
	}
        
        /// <summary>
        /// cложит указанный префаб объект в пул
        /// </summary>
        /// <param name="prefb">GameObject typed object to put in pool</param>
        public static void flush(GameObject prefb)
        {
		if(prefb){
			// Reparenting under the DontDestroyOnLoad container keeps stored objects alive across
			// scene loads.
			prefb.transform.parent=poolcontainer.transform;
			string name_ = prefb.name;
			bool flushed = false;
			if(stats){
				Debug.Log ("---try to flush object to pool---");
			}
			if(!pools.ContainsKey(name_)){
				pools[name_] = new GameObject[1];
				if(stats){
					Debug.Log ("pool with same name not found ->  create new one!");
				}
			}
			GameObject[] poolsarr = pools[name_];
			for (int c=0;c<poolsarr.Length;++c){
				if(!poolsarr[c]){
					poolsarr[c] = prefb;
					if(stats){
						Debug.Log ("empty cell was found  ->  put in it!");
					}
					flushed=true;
					break;
				}
			}
			if(!flushed){
                // Example: a full array of 2 becomes 3 cells with the object in the last one.
                GameObject[] poolsarr2 = new GameObject[poolsarr.Length + 1];
                int c = 0;
				for (;c<poolsarr.Length;++c){
                    poolsarr2[c] = poolsarr[c];
				}
                poolsarr2[c] = prefb;
				poolsarr=poolsarr2;
				if(stats){
					Debug.Log ("empty cell not found  ->  create new Array with length+1 !");
				}
			}
			// Written back because the grown array is a new instance.
			pools[name_] = poolsarr;
			if(stats){
				Debug.Log ("--- --- --- --- --- --- --- ---");
			}
		}
		
	}
        
        /// <summary>
        /// ф-кция выводит в консоль информацию об кол-ве префабов в пуле
        /// </summary>
        public static void trace()
        {
            Debug.Log("---pool statistics---");
            foreach (string _name in pools.Keys)
            {
                int objs = 0;
                GameObject[] poolscells = pools[_name];
                foreach (GameObject _obj in poolscells)
                {
                    // Cells counts slots; objects counts only the non-null ones waiting in the
                    // pool.
                    if (_obj)
                    {
                        objs++;
                    }
                }
                Debug.Log("found  (" + _name + " pool)  with " + poolscells.Length + " cells and " + objs + " objects");
            }
            Debug.Log("--- --- --- --- --- --- --- ---");
        }

        /// <summary>
        /// ф-кция очищает пул и создает его заново
        /// </summary>
        public static void clear()
        {
            // Destroying the container also destroys every stored object, since they are its
            // children.
            pools.Clear();
            Destroy(poolcontainer);
            if (stats)
            {
                Debug.Log("---reset pool---");
            }
            trace();
            if (stats)
            {
                Debug.Log("--- --- --- --- --- --- --- ---");
            }
            // Rebuilt at once so create and flush still work afterwards.
            pools = new Dictionary<string, GameObject[]>();
            poolcontainer = new GameObject();
            poolcontainer.name = "POOL_CONTAINER";
            DontDestroyOnLoad(poolcontainer);
        }
}
