/*
 * Lowers the hero's health by one per "bala" hit. As each band is first entered, it stores a life
 * count from 5 down to 0 under PlayerPrefs "vida" and flashes the damage renderer. Start also
 * zeroes "inimigoM" and "chave". The hit that finds health at zero or below loads "pontosFase2".
 */
using UnityEngine;
using System.Collections;

public class danoHeroi2 : MonoBehaviour {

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

		if (vida <= 0 && !vida5) {

					PlayerPrefs.SetInt("vida",0);

					vida5 = true;

					StartCoroutine(Dano());

					Application.LoadLevel("pontosFase2");

				}
		
    	// Health is tested before it drops: the twelfth hit sees 89 and stores 4, and the 101st
    	// hit sees 0 and ends the level.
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


		vida--;

		print(vida);

		}

		
		if(other.tag == "key") {

			print("pegou a chave");
			}
		
	}
	

	/// <summary>
	/// Plays danoSom once and shows the telaDano renderer for 0.3 seconds.
	/// </summary>
	IEnumerator Dano(){

		audio.PlayOneShot(danoSom);
		
		
		telaDano.transform.renderer.enabled = true;
		
    	yield return new WaitForSeconds(.3f);
		
		telaDano.transform.renderer.enabled = false;

		yield return new WaitForSeconds(3);
		
	}
}
