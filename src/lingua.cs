/*
 * Language picker. A mouse raycast on an object tagged "portugues", "espanhol" or "ingles" saves
 * that choice under "lingua". It then spawns the matching menu prefab at posicao, shows the cross
 * promotion and destroys this picker.
 */
using UnityEngine;

public class lingua : MonoBehaviour {
	
	public GameObject posicao;
	
	public GameObject menuPor;
	
	public GameObject menuEsp;
	
	public GameObject menuEng;
	
	public GameObject crossPromotion;
	
	public AudioClip select;

	// Use this for initialization
	void Start () {
	
		// Keeps "refem" as the highest value seen: with refem 3 and provisorio 5 it becomes 5,
		// while provisorio 2 leaves it at 3.
		if(PlayerPrefs.GetInt("provisorio")> PlayerPrefs.GetInt("refem") ){
			
			PlayerPrefs.SetInt("refem",PlayerPrefs.GetInt("provisorio"));
			
		}

	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetMouseButtonDown(0)){
			
			RaycastHit hit;
			
			Ray Mouseclick;
			
			Mouseclick = Camera.main.ScreenPointToRay( Input.mousePosition );
			
			if( Physics.Raycast(Mouseclick,out hit)){
				
				if(hit.transform.tag == "portugues"){
					
					
					PlayerPrefs.SetString("lingua","portugues");
					
					Instantiate( menuPor,posicao.transform.position , posicao.transform.rotation);
					
					crossPromotion.gameObject.SetActive(true);

					// Destroying the picker stops its Update, so each choice spawns the menu once.
					Destroy(this.gameObject);
					
				}

				if(hit.transform.tag == "espanhol"){
					
					
					PlayerPrefs.SetString("lingua","espanhol");
					
					Instantiate( menuEsp,posicao.transform.position , posicao.transform.rotation);
					
					crossPromotion.gameObject.SetActive(true);
					
					Destroy(this.gameObject);
					
				}

				if(hit.transform.tag == "ingles"){
					
					
					PlayerPrefs.SetString("lingua","ingles");
					
					Instantiate( menuEng,posicao.transform.position , posicao.transform.rotation);
					
					crossPromotion.gameObject.SetActive(true);
					
					Destroy(this.gameObject);
					
				}
				
			}
			
			
			
		}

	}
}
