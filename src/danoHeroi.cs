/*
 * Tracks the hero's health as colliders tagged "bala" hit it. It swaps the life-bar objects l100
 * to l20 step by step and flashes a damage screen with a sound. Each vida1 to vida5 flag lets its
 * step fire once, and the flag-guarded death step loads "gameOver".
 */
using UnityEngine;
using System.Collections;

public class danoHeroi : MonoBehaviour {

	public float vida;
	
	public bool morreu;

	public bool vida1;
	
	public bool vida2;
	
	public bool vida3;
	
	public bool vida4;
	
	public bool vida5;
	
	public GameObject l100;
	
	public GameObject l80;
	
	public GameObject l60;
	
	public GameObject l40;
	
	public GameObject l20;
	
	public GameObject telaDano;
	
	public AudioClip danoSom;

	// Use this for initialization
	void Start () {
		
		vida = 100;

		telaDano.SetActive(false);
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "bala") {

			if (vida <= 0 && !vida5) {

					vida5 = true;

					StartCoroutine(Dano());

					Application.LoadLevel("gameOver");

				}

			// The bands are exclusive at both ends, so a health of exactly 90, 70, 50, 30 or 10
			// matches no band.
			if (vida < 90 && vida > 70 && !vida1) {

					l100.SetActive(false);

					l80.SetActive(true);

					vida1 = true;

					StartCoroutine(Dano());
				}

			if (vida < 70 && vida > 50 && !vida2) {

					l80.SetActive(false);

					l60.SetActive(true);

					vida2 = true;

					StartCoroutine(Dano());
				}

			if (vida < 50 && vida > 30 && !vida3) {

					l60.SetActive(false);

					l40.SetActive(true);

					vida3 = true;

					StartCoroutine(Dano());
				}

			if (vida < 30 && vida > 10 && !vida4) {

					l40.SetActive(false);

					l20.SetActive(true);

					vida4 = true;

					StartCoroutine(Dano());
				}

			// Subtracting after the checks means each check sees the health from before this hit.
			vida -= .3f;
		}
	}

	/// <summary>
	/// Plays danoSom once and shows telaDano for 0.3 seconds.
	/// </summary>
	IEnumerator Dano(){

		audio.PlayOneShot(danoSom);

		telaDano.SetActive(true);

		yield return new WaitForSeconds(.3f);
		
		telaDano.SetActive(false);

		yield return new WaitForSeconds(3);

	}
}
