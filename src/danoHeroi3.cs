/*
 * Uses the same health logic as the level-two version but ends by loading "pontosFase3". Each
 * "bala" hit lowers vida by one. The first hit inside each band writes the next lower "vida" pref,
 * from 4 to 1, and a hit at zero or below writes 0. Start writes 5 and zeroes "inimigoM" and
 * "chave".
 */
using UnityEngine;
using System.Collections;

public class danoHeroi3 : MonoBehaviour {

	public int vida;
	
	public bool morreu;

	public bool vida1;
	
	public bool vida2;
	
	public bool vida3;
	
	public bool vida4;
	
	public bool vida5;
	
	public GameObject telaDano;

	public AudioClip danoSom;
	
	void Start () {
	
		PlayerPrefs.SetInt("vida",5);

		PlayerPrefs.SetInt("inimigoM",0);

		PlayerPrefs.SetInt("chave",0);

		vida = 100;

		telaDano.transform.renderer.enabled = false;
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "bala") {

		// vida5 keeps the death step from running again if more hits arrive before the scene
		// changes.
		if (vida <= 0 && !vida5) {

					PlayerPrefs.SetInt("vida",0);

					vida5 = true;

					StartCoroutine(Dano());

					Application.LoadLevel("pontosFase3");

				}
		
    	if (vida < 90 && vida > 70 && !vida1) {

					PlayerPrefs.SetInt("vida",4);

					vida1 = true;

					StartCoroutine(Dano());
				}
			

			
		if (vida < 70 && vida > 50 && !vida2) {
					
					PlayerPrefs.SetInt("vida",3);
					
					vida2 = true;
					
					StartCoroutine(Dano());
				}




		if (vida < 50 && vida > 30 && !vida3) {
					
					PlayerPrefs.SetInt("vida",2);
					
					vida3 = true;
					
					StartCoroutine(Dano());
				}


		
		if (vida < 30 && vida > 10 && !vida4) {
					
					PlayerPrefs.SetInt("vida",1);
					
					vida4 = true;
					
					StartCoroutine(Dano());
				}


		// The decrement comes after the band checks, so each check reads the value left by the
		// previous hit.
		vida--;

		print(vida);

		}
		
		if(other.tag == "key") {

			}
		
	}
	

	IEnumerator Dano(){

		audio.PlayOneShot(danoSom);
		
		
		telaDano.transform.renderer.enabled = true;
		
    	yield return new WaitForSeconds(.3f);
		
		telaDano.transform.renderer.enabled = false;

		yield return new WaitForSeconds(3);
		
	}
}
