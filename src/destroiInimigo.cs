using UnityEngine;
using System.Collections;

/// <summary>
/// After 2 seconds, checks whether enough enemies fell for the current objective; if so, it unlocks
/// the next stage and loads "fimgame".
/// </summary>
public class destroiInimigo : MonoBehaviour {
	
	public int qtdInimigos = 50;//quantidade de inimigos que terão que ser derrubados na fase
	public int objetivo;
	
	void Start () {
		
		//pega qual é a missão, e determina quantos inimigos existem na fase 4, 5 e 6 e 10, 11, 12
		objetivo = PlayerPrefs.GetInt("objetivo");
		
		// Objectives 4 and 10 need 10 kills, 5 and 11 need 20, 6 and 12 need 30; any other
		// objective keeps 50 but never reaches the check.
		if (objetivo == 4 || objetivo == 10){
			qtdInimigos = 10;
		}
		
		//segunda fase 20 de 30, outro cenario
		if (objetivo == 5 || objetivo == 11){
			qtdInimigos = 20;
		}
		
		//terceira fase 30 de 30, outro cenario
		if (objetivo == 6 || objetivo == 12){
			qtdInimigos = 30;
		}
		
		StartCoroutine(destruir());
	}
	
	IEnumerator destruir () {
		
		// The check runs only once, 2 seconds after this object starts, so the object has to be
		// created again after kills to check again.
		yield return new WaitForSeconds(2);//espera para registrar os inimigos derrubados na fase
		
		
		//verifica se é realmente os 10 ou os 20 de 30 que terão que ser derrubados, após isso libera a nova fase
		if (objetivo == 4 || objetivo == 10 || objetivo == 5 || objetivo == 11 || objetivo == 6 || objetivo == 12){
			if (PlayerPrefs.GetInt("qtdInimigos") >= qtdInimigos){ //neste caso se for maior ou igual 10 ou 20 ou 30 como no caso
				liberarFase(PlayerPrefs.GetInt("objetivo"));//subrotina para liberar a proxima fase
				Application.LoadLevel("fimgame");//carrega o fim de jogo
			}
			//end objetivos completos
		}
		
		
		
		// Destroys the object 10 seconds after it starts, which ends its single check.
		yield return new WaitForSeconds(8);//espera 8 secundos para destruir o gameobject
		Destroy(gameObject);
		
	}//fim da subrotina de destruir
	
	/// <summary>
	/// Sets the next stage's "FaseN" key to 1; any objective not listed leaves everything as it is.
	/// </summary>
	public void liberarFase(int faseAtual){
		if (faseAtual == 4)PlayerPrefs.SetInt("Fase5",1);//libero a fase 5
		
		if (faseAtual == 5)PlayerPrefs.SetInt("Fase6",1);//libero a fase 6
		
		if (faseAtual == 6)PlayerPrefs.SetInt("Fase7",1);//libero a fase 7
		//fim da missao 3
		
		
		
		if (faseAtual == 10)PlayerPrefs.SetInt("Fase11",1);//libero a fase 11
		
		if (faseAtual == 11)PlayerPrefs.SetInt("Fase12",1);//libero a fase 12
		
		// Objective 12 sets the same key as objective 11.
		if (faseAtual == 12)PlayerPrefs.SetInt("Fase12",1);//libero a fase 12
		//fim da missao 6
		
		
	}//fim da subrotina.
}
