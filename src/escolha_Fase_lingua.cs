/*
 * Handles menu clicks. "jogar" hides cross_promotion, sets "crossAds" to "false", spawns m1p at
 * this position and removes this object; "credit" opens a store page and removes it.
 */
using UnityEngine;

public class escolha_Fase_lingua : MonoBehaviour {

	public GameObject m1p;
	
	public GameObject cross;

	void Start(){

		cross = GameObject.Find("cross_promotion");

	}
	
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
		
		RaycastHit hit;
		
		Ray Mouseclick;
		
		Mouseclick = Camera.main.ScreenPointToRay( Input.mousePosition );
		
		if( Physics.Raycast(Mouseclick,out hit)){
			
			if(hit.transform.tag == "jogar"){
					
					cross.gameObject.SetActive(false);

					// "false" is the value that lets the promotion script show its ad again.
					PlayerPrefs.SetString("crossAds","false");

					Instantiate(m1p,transform.position,transform.rotation);
					
					Destroy(this.gameObject);
				
				}
			
			if(hit.transform.tag == "credit"){

								
				Application.OpenURL("market://details?id=com.norlador.swat.shooter");
				
				Destroy(this.gameObject);
				
			}

			}
			

	
		}
	}
}
