/*
 * Loads the scene for the saved "missao" value, with 1 to 4 giving cenario1 to cenario4; any other
 * value loads nothing.
 */
using UnityEngine;

public class carregarMissao : MonoBehaviour {
	
	void Start () {
		if(PlayerPrefs.GetInt("missao")==1)Application.LoadLevelAsync("cenario1");
		if(PlayerPrefs.GetInt("missao")==2)Application.LoadLevelAsync("cenario2");
		if(PlayerPrefs.GetInt("missao")==3)Application.LoadLevelAsync("cenario3");
		if(PlayerPrefs.GetInt("missao")==4)Application.LoadLevelAsync("cenario4");
		}
	

}
