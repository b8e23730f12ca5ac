/*
 * Shows the intro camera first and switches to the main camera after tempoAniIntro seconds, a
 * delay set in the inspector; gameOver starts hidden.
 */
using UnityEngine;
using System.Collections;

public class cameraSwitch3 : MonoBehaviour {
	
	public GameObject save;
	public GameObject gameOver;
	public GameObject cameraMain;
	public GameObject cameraIntro;
	public int tempoAniIntro;

	void Start () {
		gameOver.renderer.enabled = false;
		cameraMain.camera.active = false;
		cameraIntro.camera.active = true;
		StartCoroutine(animacao());
	}

	IEnumerator animacao(){

		yield return new WaitForSeconds(tempoAniIntro);

		cameraMain.camera.active = true;
		cameraIntro.camera.active = false;

		}
}
