/*
 * Tests one script per Fact or Theory by building only the objects that script reads, then driving
 * frames, clicks and bullet hits. It asserts on stored keys, on which objects are active or
 * findable, on the loaded level name and on the printed lines caught in saida. Time in a test is a
 * running total: each Frame adds its seconds before Start runs, so a wait begun in a frame that
 * reaches t ends in the first frame that reaches t plus the wait. The helpers repeat the example's
 * scene builders, and Acertos stands for a run of hits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Each job of ../shared/JOBS.md driven from its own script through the stand-in's loop, then the
// rules the jobs rest on. The stand-in's state is static, so the tests run one at a time.
public class Jobs {

	/// <summary>
	/// Collects everything written to the console during one test, so assertions can search the
	/// printed sound, animation, url and level lines.
	/// </summary>
	readonly StringWriter saida = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so every test begins from Reset's empty scene,
	/// with output going to its own writer.
	/// </summary>
	public Jobs(){

		EngineLoop.Reset();
		Console.SetOut(saida);
	}

	static GameObject Objeto(string name, float x = 0, string tag = "Untagged"){

		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, 0);
		return o;
	}

	static GameObject Prefab(string name){

		GameObject o = Objeto(name);
		o.SetActive(false);
		return o;
	}

	static GameObject ComRenderer(string name){

		GameObject o = Objeto(name);
		o.AddComponent<Renderer>();
		return o;
	}

	// A clickable object, tagged with its name.
	static GameObject Botao(string tag, float x){

		GameObject o = Objeto(tag, x, tag);
		o.AddComponent<Collider>();
		return o;
	}

	/// <summary>
	/// Rays from z = -10 point along +z, so a click at some x hits the box of an object at (x, 0,
	/// 0).
	/// </summary>
	static void Camera(){

		GameObject c = Objeto("camera", 0, "MainCamera");
		c.AddComponent<Camera>();
		c.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>
	/// The press is seen only in the frame run here; tests that need a further one-frame effect add
	/// another Frame themselves.
	/// </summary>
	static void Clique(float x){

		EngineLoop.Click(x, 0);
		EngineLoop.Frame(0.1f);
	}

	/// <summary>
	/// The bullet sits at x 100, out of reach of every click in these tests. Its tag is what the
	/// target script sees, and each of the n Trigger calls is one hit.
	/// </summary>
	static void Acertos(GameObject alvo, string tag, int n){

		GameObject bala = Objeto(tag, 100, tag);
		bala.AddComponent<Collider>();
		for (int i = 0; i < n; i++) EngineLoop.Trigger(alvo, bala);
	}

	[Fact]
	public void lingua_keeps_refem_and_a_click_opens_that_language_menu(){

		// provisorio holds 7 and refem 3, and after the first frame refem is expected to read 7.
		PlayerPrefs.SetInt("provisorio", 7);
		PlayerPrefs.SetInt("refem", 3);
		Camera();
		GameObject cross = Prefab("crossPromotion");
		lingua l = Objeto("lingua").AddComponent<lingua>();
		l.posicao = Objeto("posicao", 4);
		l.menuPor = Prefab("menuPor");
		l.menuEsp = Prefab("menuEsp");
		l.menuEng = Prefab("menuEng");
		l.crossPromotion = cross;
		Botao("portugues", 0);
		Botao("espanhol", 2);
		Botao("ingles", 8);
		EngineLoop.Frame(0.1f);
		Assert.Equal(7, PlayerPrefs.GetInt("refem"));

		// x 8 lands only on ingles, whose box spans 7.5 to 8.5; the opened menu's copy is expected
		// at posicao's x of 4.
		Clique(8);
		Assert.Equal("ingles", PlayerPrefs.GetString("lingua"));
		Assert.Equal(4, GameObject.Find("menuEng(Clone)").transform.position.x);
		Assert.Null(GameObject.Find("menuPor(Clone)"));
		Assert.True(cross.activeSelf);
		Assert.Null(GameObject.Find("lingua"));
	}

	/// <summary>
	/// Builds the start menu at x 3, with jogar at x 0 and credit at x 6; the tests read the
	/// cross_promotion object back through the menu's cross field after the first frame.
	/// </summary>
	escolha_Fase_lingua MenuInicial(){

		Camera();
		Objeto("cross_promotion");
		escolha_Fase_lingua menu = Objeto("menu", 3).AddComponent<escolha_Fase_lingua>();
		menu.m1p = Prefab("m1p");
		Botao("jogar", 0);
		Botao("credit", 6);
		EngineLoop.Frame(0.1f);
		return menu;
	}

	[Fact]
	public void escolha_Fase_lingua_jogar_opens_the_stage_menu(){

		GameObject cross = MenuInicial().cross;
		Clique(0);
		Assert.False(cross.activeSelf);
		Assert.Equal("false", PlayerPrefs.GetString("crossAds"));
		// The stage menu's copy is expected at the menu's own x of 3.
		Assert.Equal(3, GameObject.Find("m1p(Clone)").transform.position.x);
		Assert.Null(GameObject.Find("menu"));
	}

	[Fact]
	public void escolha_Fase_lingua_credit_opens_the_store_page(){

		GameObject cross = MenuInicial().cross;
		Clique(6);
		Assert.Contains("url opened: market://details?id=com.norlador.swat.shooter", saida.ToString());
		Assert.True(cross.activeSelf);
		Assert.Null(GameObject.Find("m1p(Clone)"));
		Assert.Null(GameObject.Find("menu"));
	}

	/// <summary>
	/// With crossAds never stored, the first frame must show neither banner. Storing "false" and
	/// setting indice then decides the banner in the second frame: 50 gives gc and 51 gives rally
	/// in the tests below.
	/// </summary>
	crossAds Banner(int indice){

		Camera();
		crossAds ads = Objeto("ads").AddComponent<crossAds>();
		ads.gc = Prefab("gc");
		ads.rally = Prefab("rally");
		Botao("baixar", 0);
		Botao("fecharAds", 2);
		EngineLoop.Frame(0.1f);
		Assert.False(ads.gc.activeSelf || ads.rally.activeSelf);
		PlayerPrefs.SetString("crossAds", "false");
		ads.indice = indice;
		EngineLoop.Frame(0.1f);
		return ads;
	}

	[Fact]
	public void crossAds_shows_the_gc_banner_and_baixar_opens_its_page(){

		crossAds ads = Banner(50);
		Assert.True(ads.gc.activeSelf);
		Assert.False(ads.rally.activeSelf);

		// x 0 is baixar; the extra frame lets the hidden banner and the stored "true" show.
		Clique(0);
		EngineLoop.Frame(0.1f);
		Assert.False(ads.gc.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("crossAds"));
		Assert.Contains("url opened: market://details?id=com.norlador.car.racing", saida.ToString());
	}

	[Fact]
	public void crossAds_rally_banner_opens_the_rally_page(){

		crossAds ads = Banner(51);
		Assert.True(ads.rally.activeSelf);
		Assert.False(ads.gc.activeSelf);

		Clique(0);
		Assert.False(ads.rally.activeSelf);
		Assert.Contains("url opened: market://details?id=com.norlador.rally.racing", saida.ToString());
		Assert.DoesNotContain("car.racing", saida.ToString());
	}

	[Fact]
	public void crossAds_fecharAds_hides_both_and_opens_nothing(){

		// With indice 10, the click at x 2 hits fecharAds.
		crossAds ads = Banner(10);
		Clique(2);
		EngineLoop.Frame(0.1f);
		Assert.False(ads.gc.activeSelf || ads.rally.activeSelf);
		Assert.Equal("true", PlayerPrefs.GetString("crossAds"));
		Assert.DoesNotContain("url opened", saida.ToString());
	}

	[Fact]
	public void carregarMissao_loads_the_stored_mission(){

		PlayerPrefs.SetInt("missao", 3);
		Objeto("missao").AddComponent<carregarMissao>();
		EngineLoop.Frame(0.1f);
		Assert.Equal("cenario3", Application.loadedLevelName);
	}

	[Fact]
	public void carregarMissao_with_no_mission_stored_loads_nothing(){

		// With no missao stored, GetInt gives 0, and the test expects no level load and the object
		// still in the scene.
		Objeto("missao").AddComponent<carregarMissao>();
		EngineLoop.Frame(0.1f);
		Assert.Equal("", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("missao"));
	}

	[Fact]
	public void loadLevel1_loads_cenario1(){

		Objeto("load").AddComponent<loadLevel1>();
		EngineLoop.Frame(0.1f);
		Assert.Equal("cenario1", Application.loadedLevelName);
	}

	// The objects that cameraSwitch and cameraSwitch3 both switch.
	static void Cameras(dynamic c){

		c.gameOver = ComRenderer("gameOver");
		c.cameraMain = Objeto("cameraMain");
		c.cameraMain.AddComponent<Camera>();
		c.cameraIntro = Objeto("cameraIntro");
		c.cameraIntro.AddComponent<Camera>();
	}

	[Fact]
	public void cameraSwitch_hands_over_to_the_main_camera_and_a_hit_ends_the_game(){

		GameObject heroi = Objeto("heroi");
		heroi.AddComponent<Animation>();
		heroi.AddComponent<AudioSource>().clip = new AudioClip { name = "grito" };
		cameraSwitch c = heroi.AddComponent<cameraSwitch>();
		c.save = ComRenderer("save");
		Cameras(c);
		c.cameraIntro.AddComponent<Animation>();
		// Start runs at t = 1. At t = 11 the main camera is still off, and at t = 12 it is on, so
		// the handover falls between those two frames.
		EngineLoop.Frame(1);
		Assert.True(c.cameraIntro.camera.active);
		Assert.False(c.cameraMain.camera.active);
		Assert.False(c.gameOver.renderer.enabled);
		EngineLoop.Frame(10);
		Assert.False(c.cameraMain.camera.active);
		EngineLoop.Frame(1);
		Assert.True(c.cameraMain.camera.active);
		Assert.False(c.cameraIntro.camera.active);

		// One enemy bullet after the handover is expected to bring back the intro camera, hide
		// save, show gameOver and print the three lines below in that order.
		Acertos(heroi, "bala", 1);
		Assert.True(c.cameraIntro.camera.active);
		Assert.False(c.cameraMain.camera.active);
		Assert.False(c.save.renderer.enabled);
		Assert.True(c.gameOver.renderer.enabled);
		// The \r characters are dropped so the match holds with Windows line endings too.
		Assert.Contains("animation: Going_asleep on heroi\nanimation: gameOver1 on cameraIntro\nsound: grito on heroi", saida.ToString().Replace("\r", ""));
		// Two seconds after the hit no level is loaded yet; one more second later the menu level
		// is.
		EngineLoop.Frame(2);
		Assert.Equal("", Application.loadedLevelName);
		EngineLoop.Frame(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void cameraSwitch3_hands_over_after_tempoAniIntro(){

		// The coroutine starts at t = 1 and waits 5 s, so it resumes at t = 6: the frame at t = 5
		// is too early and the one at t = 6 switches.
		cameraSwitch3 c = Objeto("heroi").AddComponent<cameraSwitch3>();
		Cameras(c);
		c.tempoAniIntro = 5;
		EngineLoop.Frame(1);
		EngineLoop.Frame(4);
		Assert.True(c.cameraIntro.camera.active);
		Assert.False(c.cameraMain.camera.active);
		EngineLoop.Frame(1);
		Assert.True(c.cameraMain.camera.active);
		Assert.False(c.cameraIntro.camera.active);
	}

	[Fact]
	public void danoHeroi_steps_the_life_bar_in_its_bands_and_below_0_the_game_is_over(){

		GameObject heroi = Objeto("heroi");
		heroi.AddComponent<AudioSource>();
		danoHeroi d = heroi.AddComponent<danoHeroi>();
		d.l100 = Objeto("l100");
		d.l80 = Prefab("l80");
		d.l60 = Prefab("l60");
		d.l40 = Prefab("l40");
		d.l20 = Prefab("l20");
		d.telaDano = Objeto("telaDano");
		d.danoSom = new AudioClip { name = "dano" };
		EngineLoop.Frame(0.1f);
		Assert.False(d.telaDano.activeSelf);
		// 34 hits leave the full bar and play no sound; the 35th swaps l100 for l80, shows
		// telaDano and plays dano, and 0.3 s later telaDano is hidden again.
		Acertos(heroi, "bala", 34);
		Assert.True(d.l100.activeSelf);
		Assert.DoesNotContain("sound", saida.ToString());

		Acertos(heroi, "bala", 1);
		Assert.False(d.l100.activeSelf);
		Assert.True(d.l80.activeSelf);
		Assert.True(d.telaDano.activeSelf);
		Assert.Contains("sound: dano on heroi", saida.ToString());
		EngineLoop.Frame(0.3f);
		Assert.False(d.telaDano.activeSelf);

		// After 334 hits in all, l20 is the only band still shown, four sounds have played and no
		// level is loaded. Five more hits, 339 in all, load gameOver with a fifth sound.
		Acertos(heroi, "bala", 299);
		Assert.Equal("", Application.loadedLevelName);
		Assert.True(d.l20.activeSelf);
		Assert.False(d.l80.activeSelf || d.l60.activeSelf || d.l40.activeSelf);
		Assert.Equal(4, saida.ToString().Split("sound:").Length - 1);

		Acertos(heroi, "bala", 5);
		Assert.Equal("gameOver", Application.loadedLevelName);
		Assert.Equal(5, saida.ToString().Split("sound:").Length - 1);
	}

	/// <summary>
	/// Shared by danoHeroi2 and danoHeroi3. The first frame is expected to zero inimigoM and chave.
	/// vida is then recorded each time it changes, up to 110 hits, stopping at the hit that loads a
	/// level.
	/// </summary>
	void Heroi23<T>(string fim, bool imprimeChave) where T : MonoBehaviour, new(){

		PlayerPrefs.SetInt("inimigoM", 3);
		PlayerPrefs.SetInt("chave", 2);
		GameObject heroi = Objeto("heroi");
		heroi.AddComponent<AudioSource>();
		dynamic d = heroi.AddComponent<T>();
		d.telaDano = ComRenderer("telaDano");
		d.danoSom = new AudioClip { name = "dano" };
		EngineLoop.Frame(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("inimigoM") + PlayerPrefs.GetInt("chave"));
		Assert.False(d.telaDano.renderer.enabled);

		List<int> passos = new List<int>();
		int morte = 0;
		for (int i = 1; i <= 110 && morte == 0; i++) {
			Acertos(heroi, "bala", 1);
			// i == 1 adds the first reading, because passos is still empty and indexing its last
			// item would throw.
			if (i == 1 || passos[passos.Count - 1] != PlayerPrefs.GetInt("vida")) passos.Add(PlayerPrefs.GetInt("vida"));
			if (Application.loadedLevelName != "") morte = i;
		}
		Assert.Equal(new[] { 5, 4, 3, 2, 1, 0 }, passos);
		// vida is expected to step 5 to 0, and the level load is expected on exactly the 101st
		// hit.
		Assert.Equal(101, morte);
		Assert.Equal(fim, Application.loadedLevelName);

		// Only danoHeroi2 is expected to print "pegou a chave" for a key.
		Acertos(heroi, "key", 1);
		Assert.Equal(imprimeChave, saida.ToString().Contains("pegou a chave"));
	}

	[Fact]
	public void danoHeroi2_steps_vida_down_to_pontosFase2(){ Heroi23<danoHeroi2>("pontosFase2", true); }

	[Fact]
	public void danoHeroi3_steps_vida_down_to_pontosFase3(){ Heroi23<danoHeroi3>("pontosFase3", false); }

	/// <summary>
	/// Starts with qtdInimigos at 4 and the enemy at x 6, so its dead body's copy can be checked at
	/// x 6.
	/// </summary>
	danoInimigo Inimigo(){

		PlayerPrefs.SetInt("qtdInimigos", 4);
		danoInimigo d = Objeto("inimigo", 6).AddComponent<danoInimigo>();
		d.inimigoMorto = Prefab("inimigoMorto");
		EngineLoop.Frame(0.1f);
		return d;
	}

	[Fact]
	public void danoInimigo_dies_on_the_second_player_bullet(){

		danoInimigo d = Inimigo();
		Acertos(d.gameObject, "balaPlayer", 1);
		Assert.NotNull(GameObject.Find("inimigo"));
		Assert.Equal(4, PlayerPrefs.GetInt("qtdInimigos"));

		// The count ends at 5, not 6, even though three hits land in all: once the enemy leaves
		// the scene, Trigger finds none of its behaviours, so the third hit reaches nothing.
		Acertos(d.gameObject, "balaPlayer", 2);
		Assert.Equal(5, PlayerPrefs.GetInt("qtdInimigos"));
		Assert.Equal("false", PlayerPrefs.GetString("olhando"));
		Assert.Equal(6, GameObject.Find("inimigoMorto(Clone)").transform.position.x);
		Assert.Null(GameObject.Find("inimigo"));
	}

	[Fact]
	public void danoInimigo_dies_on_one_shotgun_bullet(){

		danoInimigo d = Inimigo();
		Acertos(d.gameObject, "bala_shotgun", 1);
		Assert.Equal(5, PlayerPrefs.GetInt("qtdInimigos"));
		Assert.Null(GameObject.Find("inimigo"));
	}

	[Fact]
	public void danoInimigo_refreshes_the_counter_under_objective_4(){

		PlayerPrefs.SetInt("objetivo", 4);
		GameObject contador = Objeto("inimigos");
		contador.AddComponent<TextMesh>();
		contador.AddComponent<contadorInimigos>();
		danoInimigo d = Inimigo();
		Acertos(d.gameObject, "balaPlayer", 2);
		Assert.Equal("5", ((TextMesh)contador.GetComponent(typeof(TextMesh))).text);
		Assert.NotNull(GameObject.Find("inimigoMorto(Clone)"));
		Assert.Null(GameObject.Find("inimigo"));
	}

	/// <summary>
	/// Starts destroiInimigo at t + 1, then runs one more second, so every call returns one second
	/// after that Start.
	/// </summary>
	static void Checagem(int objetivo, int mortos){

		PlayerPrefs.SetInt("objetivo", objetivo);
		PlayerPrefs.SetInt("qtdInimigos", mortos);
		Objeto("objetivo").AddComponent<destroiInimigo>();
		EngineLoop.Frame(1);
		EngineLoop.Frame(1);
	}

	[Theory]
	[InlineData(4, 10, "Fase5")]
	[InlineData(5, 20, "Fase6")]
	[InlineData(6, 30, "Fase7")]
	[InlineData(10, 10, "Fase11")]
	[InlineData(11, 20, "Fase12")]
	[InlineData(12, 30, "Fase12")]
	public void destroiInimigo_unlocks_the_next_stage_2_s_after_start_once_enough_fell(int objetivo, int alvo, string chave){

		// Here Start is at t = 1, and one short of the target has fallen. At t = 3 nothing is
		// loaded and the key is unset; at t = 10 the object remains; at t = 11 it is gone.
		Checagem(objetivo, alvo - 1);
		EngineLoop.Frame(1);
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt(chave));
		EngineLoop.Frame(7);
		Assert.NotNull(GameObject.Find("objetivo"));
		EngineLoop.Frame(1);
		Assert.Null(GameObject.Find("objetivo"));

		// This object starts at t = 12, and at t = 13 nothing is loaded. At t = 14, 2 s after
		// Start, the key is 1 and fimgame is loaded.
		Checagem(objetivo, alvo);
		Assert.Equal("", Application.loadedLevelName);
		EngineLoop.Frame(1);
		Assert.Equal(1, PlayerPrefs.GetInt(chave));
		Assert.Equal("fimgame", Application.loadedLevelName);
	}

	[Fact]
	public void fimGame_menu_shows_loading_and_goes_back_to_the_menu(){

		GameObject botao = Objeto("fim");
		botao.AddComponent<AudioSource>();
		fimGame f = botao.AddComponent<fimGame>();
		f.loading = Prefab("loading");
		f.audioTiro = new AudioClip { name = "tiro" };
		EngineLoop.Frame(0.1f);
		f.menu();
		Assert.Contains("sound: tiro on fim", saida.ToString());
		Assert.True(f.loading.activeSelf);
		Assert.Equal("", Application.loadedLevelName);
		// Loading is expected to wait a frame after menu is called, with the loading object shown
		// meanwhile.
		EngineLoop.Frame(1);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void liberarlevel_shows_the_renderer_after_20_s(){

		GameObject o = ComRenderer("nivel");
		o.AddComponent<liberarlevel>();
		// The wait begun at t = 1 ends at t = 21, so the renderer is still off at t = 20.
		EngineLoop.Frame(1);
		EngineLoop.Frame(19);
		Assert.False(o.renderer.enabled);
		EngineLoop.Frame(1);
		Assert.True(o.renderer.enabled);
	}

	[Fact]
	public void exit_quits(){

		Objeto("sair").AddComponent<exit>();
		EngineLoop.Frame(0.1f);
		Assert.Contains("quit", saida.ToString());
	}
}
