/*
 * Plays one run straight through Main: a menu scene where a language is clicked, then jogar, then
 * the banner is closed; mission 1 stored for carregarMissao; the loaded level with a hero, its
 * cameras and ten enemies hit by bullets until the level becomes fimgame; and the end screen's
 * menu button. Each scene is built by hand after the frame that loaded a level, because that frame
 * empties the engine loop's scene. Between steps it prints which objects are shown, and at the end
 * it prints the stored keys, so the output reads as a transcript of the run.
 */
using System;
using UnityEngine;

// The host's part for one play-through: it builds each scene in code, as the scene would hold it,
// clicks and hits as the player would and lets frames pass. The stand-in prints what the player
// would see or hear; the lines starting with "--" are this program's own.
class Program {

	/// <summary>
	/// Every new GameObject joins the scene at once. The x matters because a click's ray runs
	/// straight along z from the screen point, so an object is hit only when its x is within half a
	/// unit of the click.
	/// </summary>
	static GameObject Objeto(string name, float x = 0, string tag = "Untagged"){

		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, 0);
		return o;
	}

	/// <summary>
	/// Inactive objects are skipped by the frame loop, Find and Raycast, so a template set up here
	/// runs nothing until a script copies it with Instantiate, whose copy starts active.
	/// </summary>
	static GameObject Prefab(GameObject o){

		o.SetActive(false);
		return o;
	}

	static GameObject ComRenderer(string name){

		GameObject o = Objeto(name);
		o.AddComponent<Renderer>();
		return o;
	}

	/// <summary>
	/// At z = -10 the camera's rays start in front of every object at z 0, and Camera.main finds it
	/// only with the MainCamera tag.
	/// </summary>
	static GameObject ComCamera(string name, string tag = "Untagged"){

		GameObject o = Objeto(name, 0, tag);
		o.AddComponent<Camera>();
		o.transform.position = new Vector3(0, 0, -10);
		return o;
	}

	// A button: an object tagged with its name, with a Collider for the click's ray.
	static void Botao(string tag, float x){

		Objeto(tag, x, tag).AddComponent<Collider>();
	}

	/// <summary>
	/// Click only raises a flag. GetMouseButtonDown is true only during the frame run here, so this
	/// is the frame whose Update calls see the press.
	/// </summary>
	static void Clique(string tag, float x){

		Console.WriteLine("-- the player clicks " + tag);
		EngineLoop.Click(x, 0);
		EngineLoop.Frame(0.1f);
	}

	static void Main(){

		// The loop, the stored keys and the level name are static, so the run starts from a
		// cleared state.
		EngineLoop.Reset();

		Console.WriteLine("-- scene: menu");
		ComCamera("camera", "MainCamera");
		GameObject cross = Prefab(Objeto("cross_promotion"));
		crossAds ads = Prefab(Objeto("m1p")).AddComponent<crossAds>();
		ads.gc = Prefab(Objeto("gc"));
		ads.rally = Prefab(Objeto("rally"));
		lingua l = Objeto("lingua").AddComponent<lingua>();
		l.posicao = Objeto("posicao", 0);
		l.menuPor = Prefab(Objeto("menuPor"));
		l.menuEsp = Prefab(Objeto("menuEsp"));
		l.menuEng = Prefab(Objeto("menuEng"));
		// All three language menus get the same ads object as their m1p.
		foreach (GameObject menu in new[] { l.menuPor, l.menuEsp, l.menuEng })
			menu.AddComponent<escolha_Fase_lingua>().m1p = ads.gameObject;
		l.crossPromotion = cross;
		// Buttons sit at x 0, 2, 4, 10, 20 and 22 with boxes one unit wide, so each click's x
		// lands in exactly one box.
		Botao("portugues", 0);
		Botao("espanhol", 2);
		Botao("ingles", 4);
		Botao("jogar", 10);
		Botao("baixar", 20);
		Botao("fecharAds", 22);
		// This first frame runs the Start of every active behaviour, which must happen before any
		// click is handled.
		EngineLoop.Frame(0.1f);

		Clique("portugues", 0);
		EngineLoop.Frame(0.1f);
		Console.WriteLine("-- cross_promotion shown: " + cross.activeSelf);
		Clique("jogar", 10);
		EngineLoop.Frame(0.1f);
		EngineLoop.Frame(0.1f);
		Console.WriteLine("-- cross_promotion shown: " + cross.activeSelf + "; banner shown: " + (ads.gc.activeSelf ? "gc" : ads.rally.activeSelf ? "rally" : "none"));
		Clique("fecharAds", 22);
		Console.WriteLine("-- banner shown: " + (ads.gc.activeSelf || ads.rally.activeSelf));

		Console.WriteLine("-- the stage menu stores mission 1");
		PlayerPrefs.SetInt("missao", 1);
		Objeto("missao").AddComponent<carregarMissao>();
		EngineLoop.Frame(0.1f);

		// Only LoadLevel sets loadedLevelName, and the frame after the load cleared the scene, so
		// everything built from here on makes up the level's own scene.
		Console.WriteLine("-- scene: " + Application.loadedLevelName + ", objective 4");
		PlayerPrefs.SetInt("objetivo", 4);
		GameObject heroi = Objeto("heroi");
		heroi.AddComponent<AudioSource>();
		cameraSwitch3 cameras = heroi.AddComponent<cameraSwitch3>();
		cameras.gameOver = ComRenderer("gameOver");
		cameras.cameraMain = ComCamera("cameraMain", "MainCamera");
		cameras.cameraIntro = ComCamera("cameraIntro");
		cameras.tempoAniIntro = 3;
		danoHeroi2 dano = heroi.AddComponent<danoHeroi2>();
		dano.telaDano = ComRenderer("telaDano");
		dano.danoSom = new AudioClip { name = "danoSom" };
		GameObject contador = Objeto("inimigos");
		contador.AddComponent<TextMesh>();
		contador.AddComponent<contadorInimigos>();
		// A fallen enemy's body checks the objective 2 s after it falls.
		GameObject morto = Prefab(Objeto("inimigoMorto"));
		morto.AddComponent<destroiInimigo>();
		danoInimigo[] inimigos = new danoInimigo[10];
		for (int i = 0; i < inimigos.Length; i++) {
			// Ten enemies at x 0, 3, …, 27, all sharing the one inactive body template.
			inimigos[i] = Objeto("inimigo" + (i + 1), 3 * i).AddComponent<danoInimigo>();
			inimigos[i].inimigoMorto = morto;
		}
		EngineLoop.Frame(0.1f);
		Console.WriteLine("-- intro camera: " + cameras.cameraIntro.camera.active);
		EngineLoop.Frame(3);
		Console.WriteLine("-- main camera: " + cameras.cameraMain.camera.active);

		GameObject bala = Objeto("bala", -50, "bala");
		bala.AddComponent<Collider>();
		GameObject balaPlayer = Objeto("balaPlayer", -50, "balaPlayer");
		balaPlayer.AddComponent<Collider>();
		Console.WriteLine("-- the hero takes 12 enemy bullets");
		// Trigger calls OnTriggerEnter at once on the hero's behaviours with the bullet's
		// Collider, so the twelve hits land with no frame between them.
		for (int i = 0; i < 12; i++) EngineLoop.Trigger(heroi, bala);
		EngineLoop.Frame(0.3f);

		foreach (danoInimigo inimigo in inimigos) {
			Console.WriteLine("-- two of the player's bullets hit " + inimigo.gameObject.name);
			EngineLoop.Trigger(inimigo.gameObject, balaPlayer);
			EngineLoop.Trigger(inimigo.gameObject, balaPlayer);
			Console.WriteLine("-- counter: " + ((TextMesh)contador.GetComponent(typeof(TextMesh))).text);
			EngineLoop.Frame(0.5f);
		}
		while (Application.loadedLevelName != "fimgame") EngineLoop.Frame(0.5f);

		Console.WriteLine("-- scene: fimgame; the player presses the menu button");
		GameObject fim = Objeto("fimGame");
		fim.AddComponent<AudioSource>();
		fimGame botao = fim.AddComponent<fimGame>();
		botao.loading = Prefab(Objeto("loading"));
		botao.audioTiro = new AudioClip { name = "audioTiro" };
		EngineLoop.Frame(0.1f);
		// Called directly, as a UI button would call it, after the frame above has run Start.
		botao.menu();
		Console.WriteLine("-- loading shown: " + botao.loading.activeSelf);
		EngineLoop.Frame(1);

		// A key never stored reads as "" or 0 here, so a missing value prints that way.
		Console.WriteLine("-- stored: lingua=" + PlayerPrefs.GetString("lingua") + " crossAds=" + PlayerPrefs.GetString("crossAds")
			+ " vida=" + PlayerPrefs.GetInt("vida") + " qtdInimigos=" + PlayerPrefs.GetInt("qtdInimigos") + " Fase5=" + PlayerPrefs.GetInt("Fase5"));
	}
}
