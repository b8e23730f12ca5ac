/*
 * menu() plays the shot sound, shows the loading object, and loads the "menu" scene one second
 * later.
 */
using UnityEngine;
using System.Collections;

public class fimGame : MonoBehaviour {
	
	public AudioClip select;
	
	public GameObject loading;
	
	public AudioClip audioTiro;
	
	void Start () {
	
	
	
	}
	
	public void menu(){
		
		audio.PlayOneShot(audioTiro);
		
		loading.gameObject.SetActive(true);
		
		StartCoroutine(menuAux());
		
	}
	
	IEnumerator menuAux(){
		
		yield return new WaitForSeconds(1);
		
		Application.LoadLevel("menu");
	}
}
