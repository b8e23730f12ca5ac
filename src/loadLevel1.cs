/*
 * Starts loading the "cenario1" scene in the background as soon as this object starts.
 */
using UnityEngine;

public class loadLevel1 : MonoBehaviour {

	void Start () {

		Application.LoadLevelAsync("cenario1");
	
	}
	
	void Update () {
	
	}
}
