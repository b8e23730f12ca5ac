/*
 * Quits the application as soon as this object starts.
 */
using UnityEngine;

public class exit : MonoBehaviour {
	
	void Start () {
	
		Application.Quit();
	
	}
	
	void Update () {
	
	}
}
