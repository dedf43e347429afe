/*
 * Opens the url field through Application.OpenURL when getURL is called.
 */
using UnityEngine;

public class GetURL : MonoBehaviour {
	
	
	public string url;
	
	public void getURL(){
		Application.OpenURL(url);	
	}
}
