/*
 * Shows the intro camera for eleven seconds and then switches to the main camera. When a collider
 * tagged "bala" enters this trigger, it plays the sleep and game-over animations on the intro
 * camera, swaps the save visual for gameOver, and loads "menu" three seconds later.
 */
using UnityEngine;
using System.Collections;

public class cameraSwitch : MonoBehaviour {
	
	public GameObject save;
	public GameObject gameOver;
	public GameObject cameraMain;
	public GameObject cameraIntro;

	void Start () {
		gameOver.renderer.enabled = false;
		cameraMain.camera.active = false;
		cameraIntro.camera.active = true;
		StartCoroutine(animacao());
	}

	IEnumerator animacao(){

		yield return new WaitForSeconds(11);

		cameraMain.camera.active = true;
		cameraIntro.camera.active = false;

		}


	void OnTriggerEnter(Collider other){
	
	// All three "bala" checks pass for the same hit, so their steps run in order as one sequence.
	if(other.tag == "bala")
	
	animation.Play("Going_asleep");
	
	//chama a camera
	
	if(other.tag == "bala"){
	
	cameraIntro.camera.active = true;
	cameraMain.camera.active = false;
	
	}
	
	//chama a animação de final de fase
	
	if( other.tag == "bala"){

		cameraIntro.animation.Play("gameOver1");

	
	audio.Play();
	
	save.transform.renderer.enabled = false;
	
	gameOver.transform.renderer.enabled = true;
	
	
	StartCoroutine(fimGame());


	}
	
	}

	
	//final da fase

	IEnumerator fimGame(){

		yield return new WaitForSeconds(3);

		Application.LoadLevel("menu");
		}

}
