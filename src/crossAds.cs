/*
 * Shows one of two promotion objects and handles clicks on them through a mouse raycast. A
 * "baixar" hit opens the chosen store page, and a "fecharAds" hit hides both; either one sets
 * "crossAds" to "true".
 */
using UnityEngine;

public class crossAds : MonoBehaviour {

	public GameObject gc;
	public GameObject rally;

	public int indice;

	void Start(){

		// The integer range excludes 100, so it is 0 to 99: 0 to 50 (51 values) choose gc, and 51
		// to 99 choose rally.
		indice = Random.Range(0,100);

		}
	
	void Update () {

		// The object is re-activated every frame while the flag is "false", so only "true" keeps
		// it hidden.
		if(PlayerPrefs.GetString("crossAds")=="false"){

			if( indice <= 50)gc.gameObject.SetActive(true);
			if( indice > 50)rally.gameObject.SetActive(true);


			}

		if(Input.GetMouseButtonDown(0)){
			
			RaycastHit hit;			
			Ray Mouseclick;
			
			Mouseclick = Camera.main.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast(Mouseclick,out hit)){
				
				if(hit.transform.tag == "baixar"){


					if( indice <= 50){

						PlayerPrefs.SetString("crossAds","true");
						
						gc.gameObject.SetActive(false);
					
						Application.OpenURL("market://details?id=com.norlador.car.racing");

						}

					if( indice > 50){

						PlayerPrefs.SetString("crossAds","true");

						rally.gameObject.SetActive(false);
						
						Application.OpenURL("market://details?id=com.norlador.rally.racing");

						}
					
					}

					if(hit.transform.tag == "fecharAds"){

						gc.gameObject.SetActive(false);

						rally.gameObject.SetActive(false);

						PlayerPrefs.SetString("crossAds","true");

						}

				}

			}
		
		}

}
