/*
 * Turns its GameObject active (awake) or inactive (sleep) on request.
 */
using UnityEngine;
    
public class PooledObject : MonoBehaviour
{
    public  void awake()
    {
        this.gameObject.SetActive(true);
    }
    
    public void sleep()
    {
        this.gameObject.SetActive(false);
    }
}
