/*
 * Gives an enemy one point of health and kills it on player or shotgun bullets. On death it adds
 * one to the saved "qtdInimigos" tally and replaces the enemy with the inimigoMorto prefab.
 */
using UnityEngine;

public class danoInimigo : MonoBehaviour {

	public int vida;

	public GameObject inimigoMorto;

	public bool morreu;

	// Use this for initialization
	void Start () {

		vida = 1;
	
	}
	
	void OnTriggerEnter(Collider other){
		
		if(other.tag == "balaPlayer") {

			// The check comes before the decrement, so the first player bullet only drops vida
			// from 1 to 0, and the second one kills.
			if (vida <= 0 && !morreu) {

				morreu = true;

				PlayerPrefs.SetInt("qtdInimigos",PlayerPrefs.GetInt("qtdInimigos")+1);

				morreuInimigo();

			}

			vida--;
		}

		// da dano de 2 quando é baleado pelo shotgun.
		if(other.tag == "bala_shotgun") {
			
			// Subtracting first means one shotgun hit takes vida from 1 to -1 and kills at once.
			vida -= 2;

			if (vida <= 0 && !morreu) {

				morreu = true;

				PlayerPrefs.SetInt("qtdInimigos",PlayerPrefs.GetInt("qtdInimigos")+1);

				morreuInimigo();
			}
		}
		
	}

	public void morreuInimigo(){
		
		PlayerPrefs.SetString("olhando","false");
		
		//atualiza o contador de inimigos ao morrer
		switch (PlayerPrefs.GetInt("objetivo")){
			
		// Objectives 4, 5, 6, 10, 11 and 12 all fall through to refresh the counter held by the
		// "inimigos" object.
		case 4:
			
		case 10:
			
		case 5:
			
		case 11:
			
		case 6:
			
		case 12:
			
			GameObject inimigoContador = GameObject.Find("inimigos");
			
			((contadorInimigos)inimigoContador.GetComponent(typeof(contadorInimigos))).atualizar();
			
			break;
		}
		//fim atualiza inimigos
		
		Instantiate(inimigoMorto,transform.position,transform.rotation);
		Destroy(this.gameObject);
		
	}

}
