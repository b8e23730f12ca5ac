using UnityEngine;

/// <summary>
/// On-screen enemy counter: shows the stored "qtdInimigos" as the text of its object.
/// </summary>
public class contadorInimigos : MonoBehaviour {

	public void atualizar(){

		((TextMesh)GetComponent(typeof(TextMesh))).text = PlayerPrefs.GetInt("qtdInimigos").ToString();

	}
}
