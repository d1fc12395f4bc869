// The game's scenes, built in code as its scripts look them up: names, tags, layers, children,
// components and inspector fields, the pools with their prefabs and the Resources prefabs that are
// not art. No art and no layout beyond what the code reads.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using PathologicalGames;
using UnitySampleAssets.Vehicles.Car;
using UnitySampleAssets.ImageEffects;

public static class Scenes
{
	// Build indices for Application.LoadLevel. buttonHander's "reset" and menuman's "home" load 0
	// (the game); buttonHander's "retry" reloads 1, its own scene.
	public const int Game = 0, Hander = 1, Tutorial = 2, Bench = 3;
	public static readonly string[] Names = { "game", "hander", "tutorial", "bench" };
	// The scene's root objects, so that inactive ones can still be shown.
	public static readonly System.Collections.Generic.List<GameObject> Roots = new System.Collections.Generic.List<GameObject>();

	public static void Register()
	{
		Engine.Scenes[Game] = () => Load(() => GameScene(false));
		Engine.Scenes[Hander] = () => Load(HanderScene);
		Engine.Scenes[Tutorial] = () => Load(() => GameScene(true));
		Engine.Scenes[Bench] = () => Load(BenchScene);
	}

	// Objects and fields first; Awake runs at EndLoad, Start on the first frame.
	static void Load(Action build)
	{
		Engine.BeginLoad();
		Roots.Clear();
		build();
		Engine.EndLoad();
	}

	static GameObject Obj(string name, Transform parent, params Type[] comps)
	{
		var g = new GameObject(name, comps);
		if (parent != null)
		{
			g.transform.SetParent(parent, false);
		}
		else
		{
			Roots.Add(g);
		}
		return g;
	}

	// A UI element: a RectTransform and the given components.
	static GameObject UI(string name, Transform parent, params Type[] comps)
	{
		var g = Obj(name, parent, comps);
		if (!(g.transform is RectTransform))
		{
			g.AddComponent<RectTransform>();
		}
		return g;
	}

	static Transform Asset(string name, params Type[] comps)
	{
		var g = Engine.NewAsset(name);
		foreach (Type t in comps)
		{
			g.AddComponent(t);
		}
		return g.transform;
	}

	// Text children for the languages in the given order, tagged for switchLang; Arabic ones carry setAr.
	static void Langs(Transform parent, params string[] order)
	{
		foreach (string l in order)
		{
			var g = UI(l, parent, typeof(Text));
			g.tag = l;
			if (l == "ar")
			{
				g.AddComponent<setAr>().t = "";
			}
		}
	}

	// Several plain UI children with the same components.
	static void UIs(Transform parent, string[] names, params Type[] comps)
	{
		foreach (string n in names)
		{
			UI(n, parent, comps);
		}
	}

	static T C<T>(GameObject g) where T : Component => g.GetComponent<T>();

	static readonly string[] powers = { "21", "22", "23", "31", "32", "33", "41", "42", "43" };
	static readonly string[] tutPowers = { "22", "23", "32", "41" };

	// powerNN: Button (real ones) and powerButt; [2], [3] the drain and recharge Images.
	static void Power(Transform parent, string nn, bool disp)
	{
		var g = disp ? UI("power" + nn, parent) : UI("power" + nn, parent, typeof(Button));
		UI("icon", g.transform);
		UI("frame", g.transform);
		UI("s1", g.transform, typeof(Image));
		UI("s2", g.transform, typeof(Image));
		g.AddComponent<powerButt>().isDisp = disp;
	}

	// The game scene (menu and run) and, with tut, the tutorial scene.
	static void GameScene(bool tut)
	{
		Transform skin0 = Prefabs();

		var camera = Obj("Main Camera", null, typeof(Camera), typeof(Animator), typeof(FollowTarget), typeof(GlitchEffect),
			typeof(CameraFilterPack_FX_Glitch1), typeof(CameraFilterPack_TV_WideScreenHorizontal), typeof(CameraFilterPack_FX_Scan),
			typeof(CameraFilterPack_Vision_Blood_Fast), typeof(CameraFilterPack_Distortion_ShockWave), typeof(CameraFilterPack_AAA_SuperHexagon),
			typeof(CameraFilterPack_Drawing_Manga_Flash), typeof(CameraFilterPack_Vision_Aura), typeof(CameraFilterPack_FX_DigitalMatrix), typeof(Blur));
		camera.tag = "MainCamera";
		Obj("Directional light", null, typeof(Light), typeof(lightsc));
		Obj("lamp1", null, typeof(Light), typeof(ann));
		Obj("lamp2", null, typeof(Light), typeof(ann2));
		Obj("EventSystem", null, typeof(EventSystem));

		// The player's car: child 0 is the skin, swapped by menuman.setupmycar.
		var car = Obj("Car", null, typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider), typeof(CarController),
			typeof(CarUserControl), typeof(player_collision2), typeof(moncoll), typeof(checkskd));
		car.tag = "Player";
		car.layer = 10;
		C<player_collision2>(car).flag2 = new Material();
		Transform ct = car.transform;
		UnityEngine.Object.Instantiate(skin0).SetParent(ct, false);
		var burning = Obj("burning", ct);
		Obj("fire", burning.transform, typeof(ParticleSystem));
		Obj("smoke", burning.transform, typeof(ParticleSystem));
		burning.SetActive(false);
		Obj("FX_Smoke", ct, typeof(ParticleSystem));
		Obj("CFXM2_SoulsEscape", ct, typeof(ParticleSystem));
		Obj("THREEM3", ct, typeof(TextMesh));
		foreach (string n in new[] { "elecy", "blob", "skully", "radar", "shiny" })
		{
			Obj(n, ct).SetActive(false);
		}
		foreach (string n in new[] { "WheelFrontLeft", "WheelFrontRight", "WheelRearLeft", "WheelRearRight" })
		{
			var w = Obj(n, ct, typeof(WheelCollider), typeof(Wheel), typeof(new_wheel));
			C<Wheel>(w).car = C<CarController>(car);
			C<Wheel>(w).wheelModel = Obj("model", w.transform);
			if (n.Contains("Front"))
			{
				Obj("Mudguard" + n.Substring(5), ct, typeof(Mudguard)).GetComponent<Mudguard>().wheel = C<Wheel>(w);
			}
		}
		// Close calls, sand, shortcuts and the base; undercalls.
		var trigger = Obj("trigger", ct, typeof(BoxCollider), typeof(playertrigger));
		var under = Obj("undertrigger", ct, typeof(BoxCollider), typeof(playertrigger));
		C<BoxCollider>(trigger).isTrigger = C<BoxCollider>(under).isTrigger = true;
		C<playertrigger>(under).t2 = true;
		C<FollowTarget>(camera).target = ct;

		// The world the scripts touch.
		var roads = Obj("RoadsMove", null);
		Obj("road", roads.transform, typeof(roadmover));
		Obj("wind", null, typeof(movewind));
		Obj("mill", null, typeof(millsc));
		Obj("roads0", Obj("NewRoads", null).transform);
		Obj("THREEMESH1", null, typeof(TextMesh));
		Obj("Gate", null, typeof(Animator));
		Obj("skidobj", null);
		// A military base turret: fires only while the player is in the base.
		var turret = Obj("turret", null, typeof(turret2));
		C<turret2>(turret).onsite = true;
		Obj("muzzle", turret.transform);
		// Per-run objects: retr/retr2 and tutmanager.end destroy the "_wo" copies and instantiate these again.
		var wof = Asset("_wof");
		wof.gameObject.tag = "_wo";
		for (int i = 1; i <= 4; i++)
		{
			var f = Obj("Fence" + i, wof, typeof(fenceparsc));
			C<fenceparsc>(f).level = i < 3 ? 1 : 2;
			Obj("fence" + i, f.transform, typeof(BoxCollider));
		}
		// checkgo takes the run's copy away at the first poll after game over.
		var wor = Asset("_wor", typeof(checkgo));
		wor.gameObject.tag = "_wo";
		Obj("money1", wor, typeof(BoxCollider), typeof(moneysc)).GetComponent<BoxCollider>().isTrigger = true;
		UnityEngine.Object.Instantiate(wof);
		UnityEngine.Object.Instantiate(wor);

		// Canvas (menuman.Canv1): [0] Menu, [1]..[3] the tutorial help panels.
		var canvas = UI("Canvas", null);
		Transform menu = UI("Menu", canvas.transform).transform;
		Transform p1 = UI("1", menu).transform;
		var other = UI("Other", p1, typeof(Animator));
		other.transform.localScale = Vector3.zero;
		Transform ot = other.transform;
		UI("p", UI("o_score", ot).transform, typeof(Text));
		UI("p", UI("o_crash", ot).transform, typeof(Text));
		UI("p", UI("o_total", ot).transform, typeof(Text), typeof(totmonsc));
		UI("ms", UI("digmay", UI("ImageTt", ot).transform, typeof(Text)).transform, typeof(Text));
		UI("Buttonf", ot, typeof(Image));
		UI("Button_Retry", ot, typeof(Button));
		UI("Buttonh", ot, typeof(Button));
		UI("Button_Start", p1, typeof(Button));
		var bottom = UI("bottom", menu).transform;
		UI("Image1", bottom, typeof(Animator));
		var p7 = UI("7", menu).transform;
		// The volume sliders (music, sound effects), full at first, each with its value label (slidersc).
		Transform oplo = UI("OPLO", p7).transform;
		for (int i = 0; i < 2; i++)
		{
			var vol = UI(i == 0 ? "Slidersfx" : "Slidersfx1", oplo, typeof(Slider), typeof(slidersc));
			UI("Text", vol.transform, typeof(Text));
			C<Slider>(vol).value = 1f;
			C<slidersc>(vol).mn = i;
		}
		// The two bars that each menu page places (menuman finds them in Awake).
		UIs(menu, new[] { "blue1", "blue2" });
		UIs(canvas.transform, new[] { "help1", "help2", "help3" });
		var screen = UI("VideoScreen", canvas.transform, typeof(RawImage));

		// Canvas2 (menuman.Canv2): [0] the run's HUD, [1] the VR text parent.
		var canvas2 = UI("Canvas2", null, typeof(GraphicRaycaster));
		Transform hud = UI("HUD", canvas2.transform).transform;
		// Hidden until a run starts (SS shows it; FIN and tutmanager.end hide it the same way).
		hud.localScale = new Vector3(0f, 1f, 1f);
		UI("VR", canvas2.transform);
		UI("ms", UI("time", hud, typeof(Text), typeof(timesc)).transform, typeof(Text));
		UI("score", hud, typeof(Text), typeof(pointsc));
		UI("x", UI("mult", hud, typeof(Text)).transform, typeof(Text));
		UI("gas", hud, typeof(Slider), typeof(Image), typeof(gasmetersc));
		Transform missions = UI("missions", hud).transform;
		for (int i = 1; i <= 3; i++)
		{
			Langs(UI("box", UI("tk" + i + "2", missions, typeof(Animator)).transform, typeof(Image)).transform, "en", "ar", "tr");
		}
		UI("replayscreen", hud);
		UI("textnext", hud, typeof(Text));
		Transform marker = UI("marker", hud).transform;
		for (int i = 0; i < 10; i++)
		{
			UI("row" + i, marker, typeof(Text));
		}
		var pan1 = UI("powerPan1", hud, typeof(Animator));
		var pan2 = UI("powerPan2", hud, typeof(Animator));
		UI("Button", pan1.transform, typeof(Button));
		UI("Button", pan2.transform, typeof(Button));
		var see1 = UI("powerzsee1", hud).transform;
		var see2 = UI("powerzsee2", hud).transform;
		foreach (string nn in tut ? tutPowers : powers)
		{
			Power(see1, nn, true);
			Power(see2, nn, true);
		}
		UI("Imagefdo", canvas2.transform, typeof(Animator));
		UI("ImageRED", canvas2.transform, typeof(Image));
		var ind = UI("indGas", canvas2.transform).transform;
		UI("hint", ind, typeof(Text));
		UI("hintbg", ind, typeof(Image), typeof(Animator));

		Obj("Playback", null, typeof(MediaPlayerCtrl)).GetComponent<MediaPlayerCtrl>().m_TargetMaterial = new[] { screen };
		Obj("Playback2", null, typeof(MediaPlayerCtrl)).GetComponent<MediaPlayerCtrl>().m_TargetMaterial = new[] { UI("VideoScreen2", canvas.transform, typeof(RawImage)) };

		var mm = Obj("menu", null, typeof(menuman)).GetComponent<menuman>();
		mm.isTut = tut;
		mm.isVR = false;
		// The Steam (desktop) build: pad and keyboard, no touch-only buttons; the phone build
		// (Android, the start's "phone") logs in to Facebook and has a pause button.
		mm.standalone = Application.platform != RuntimePlatform.Android;
		mm.Canv1 = canvas;
		mm.Canv2 = canvas2;
		mm.powerPan1 = pan1;
		mm.powerPan2 = pan2;
		mm._wof = wof.gameObject;
		mm._wor = wor.gameObject;
		mm.s1 = Clip("s1"); mm.s2 = Clip("s2"); mm.s3 = Clip("s3"); mm.s4 = Clip("s4"); mm.s5 = Clip("s5"); mm.s6 = Clip("s6"); mm.s7 = Clip("s7");
		mm.clip_car = Clip("car"); mm.clip_bus = Clip("bus"); mm.clip_heli = Clip("heli"); mm.clip_space = Clip("space"); mm.clip_ice = Clip("ice");
		mm.clip_amb = Clip("amb"); mm.clip_fire = Clip("fire"); mm.clip_cart = Clip("cart"); mm.clip_tank = Clip("tank");
		mm.arabFont = new Font { name = "arabFont" };
		mm.eFont = new Font { name = "eFont" };
		mm.greenw = new Sprite { name = "greenw" };

		var man = Obj("manager", null, typeof(managerSc)).GetComponent<managerSc>();
		man.isTut = tut;
		man.isVR = false;
		man.marker = marker;
		man.CC = Obj("CC", null, typeof(AudioSource));

		if (!tut)
		{
			GameMenu(mm, menu, p1, bottom, hud, canvas2.transform, pan1.transform);
		}
		else
		{
			TutorialPanel(canvas.transform, hud, roads);
		}
	}

	// What only the game scene's menu and run use.
	static void GameMenu(menuman mm, Transform menu, Transform p1, Transform bottom, Transform hud, Transform canvas2, Transform pan1)
	{
		Obj("Steam", null, typeof(steamsc));
		// The Notifications plug-in's OnGUI buttons "Achievement" and "Message".
		Obj("NotificationTest", null, typeof(NotificationTest));
		Obj("menucar", Obj("char2", null, typeof(drivearound)).transform);
		Obj("IAP", null, typeof(CompleteProject.Purchaser));
		// A following camera: its views are its children's offsets.
		var follow = Obj("FollowCam", null, typeof(Camera), typeof(SmoothFollow2D2));
		var views = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			views[i] = Obj("view" + i, follow.transform).transform;
			views[i].localPosition = new Vector3(0f, 75f - 25f * i, -25f * i);
		}
		C<SmoothFollow2D2>(follow).camz = views;
		C<SmoothFollow2D2>(follow).mcc = Obj("mcc", null).transform;
		C<SmoothFollow2D2>(follow).mcc.position = new Vector3(0f, 150f, 0f);
		// A spot light and a cart beside the road.
		Obj("spot", null, typeof(Light), typeof(spotscript));
		Obj("cart", null, typeof(BoxCollider), typeof(Rigidbody), typeof(newcartsc)).transform.position = new Vector3(-85f, 0f, -60f);
		UI("Btitle", menu);

		// Page 1: car choice and the results panel.
		UIs(p1, new[] { "Toggle1", "Toggle2" }, typeof(Toggle));
		UIs(p1, new[] { "unlohow", "Textsoon" }, typeof(Text));
		UIs(p1, new[] { "camrec1", "camrec2" }, typeof(Image));
		UI("Buttonsdfs", p1, typeof(Button));
		UI("flagmaind", UI("flagframe", p1, typeof(Image)).transform, typeof(RawImage));
		UI("coins", p1, typeof(Text), typeof(moneysc2));
		UI("zombs", p1, typeof(Text), typeof(moneysc2)).GetComponent<moneysc2>().ismon = false;
		Langs(UI("esca_status", p1, typeof(Image)).transform, "en", "tr", "ar");
		var p4 = UI("Button_p4", p1, typeof(Animator)).transform;
		UI("p", p4, typeof(Text));
		UI("p", UI("Button_p4m", p4).transform, typeof(Text));
		UI("ss", p4, typeof(Slider));
		UI("Texte", p4, typeof(Text)).tag = "en";
		UI("Textr", p4, typeof(Text)).tag = "tr";
		var ta = UI("Texta", p4, typeof(Text));
		ta.tag = "ar";
		ta.AddComponent<setAr>().t = "";
		Transform missions1 = UI("missions1", p1).transform;
		for (int i = 1; i <= 3; i++)
		{
			Langs(UI("box", UI("tk" + i + "2 (1)", missions1).transform, typeof(Image)).transform, "en", "ar", "tr");
		}

		// Page 2 and page 3, the leaderboards: ImageLB = header, L0 (own row), L1..L11.
		UI("2", menu);
		Transform p3 = UI("3", menu).transform;
		Transform lb = UI("ImageLB", p3).transform;
		UI("title", UI("header", lb).transform, typeof(Text));
		for (int i = 0; i < 12; i++)
		{
			UIs(UI("L" + i, lb).transform, new[] { "rank", "who", "value" }, typeof(Text));
		}
		UIs(lb, new[] { "Button3_glo", "Button3_fr" }, typeof(Button));
		UIs(UI("tabs", p3).transform, new[] { "tab0", "tab1", "tab2", "tab3", "tab4" }, typeof(Button));
		UIs(p3, new[] { "_3_Button_pf", "lure" });
		Transform board = UI("board", p3).transform;
		for (int i = 0; i < 10; i++)
		{
			UIs(UI("row" + i, board).transform, new[] { "rank", "who", "value" }, typeof(Text));
		}
		UI("RawImagetar", p3, typeof(RawImage));

		// Page 4, the shop: sto1 holds the item buttons in the order setupStore reads them; tt1
		// (sto2's first child) is the item panel.
		Transform p4p = UI("4", menu).transform;
		Transform sto1 = UI("sto1", p4p).transform;
		foreach (string nn in new[] { "11", "12", "13", "21", "22", "23", "31", "32", "33", "41", "42", "43" })
		{
			var b = UI("ts_b_" + nn, sto1, typeof(Button)).transform;
			UI("level", b, typeof(Slider));
			UI("guac", b, typeof(Image));
			if (nn == "12")
			{
				UI("Image", b, typeof(Image));
			}
		}
		Transform tt1 = UI("detail", UI("sto2", p4p).transform).transform;
		Langs(tt1, "ar", "ar", "en", "en", "tr", "tr");
		UI("c6", tt1);
		Transform bars = UI("bars", tt1).transform;
		UI("frame", bars);
		Transform levels = UI("levels", bars).transform;
		for (int i = 1; i <= 10; i++)
		{
			UI("b" + i, levels);
		}
		UI("c8a", UI("c8", tt1).transform);
		UI("c9", tt1);
		// [10] the buy button; its [0] is the price that handlest writes and "buy" reads back.
		var coB = UI("coB", tt1, typeof(Button)).transform;
		UI("price", coB, typeof(Text));
		UI("more", coB);
		UI("flagger", UI("flags", tt1).transform, typeof(Image));
		mm.tt1 = tt1;
		UI("stomov", p4p, typeof(RawImage));
		var sto3 = UI("sto3", p4p);
		sto3.SetActive(false);
		mm.sto3 = sto3;

		// Page 5, missions.
		Transform im5 = UI("Image5", UI("5", menu).transform).transform;
		UIs(im5, new[] { "Text1", "Text2" }, typeof(Text));
		UI("SliderLev", im5, typeof(Slider));
		UIs(im5, new[] { "Imagew1", "Imagew2", "Imagew3", "Imageb1", "Imageb2", "Imageb3" }, typeof(Image));
		for (int i = 1; i <= 3; i++)
		{
			Langs(UI("box", UI("tk" + i, im5).transform, typeof(Image)).transform, "en", "ar", "tr");
		}

		// Page 7, options (OPLO is shared with the tutorial).
		Transform p7 = menu.FindChild("7");
		UIs(p7, new[] { "Textchop1", "Textchop2" }, typeof(Text));
		UI("FST", p7, typeof(Toggle));

		// Buttons that FIN scales back and the shop badges.
		UIs(bottom, new[] { "Button_LB (1)", "Button_Levels (1)", "Button_Shop (1)", "Button_cred (1)", "Button_p1", "Button_p2", "Button_p3", "Button_p5" }, typeof(Button));
		UIs(bottom, new[] { "jeb", "jeb2" }, typeof(Image));
		// Found by setupStore before the shop page is shown.
		UI("buttonsto3", bottom, typeof(Button));

		// The run's HUD.
		UI("ms", UI("countdown", hud, typeof(Text), typeof(countdowner)).transform, typeof(Text));
		UI("LEVELind", hud, typeof(Text));
		UIs(hud, new[] { "tohide", "bg_gp" });
		UIs(hud, new[] { "PauseButton", "skipButton", "heartB", "shotB" }, typeof(Image));
		// Shown when a run starts in the phone build.
		C<Image>(hud.FindChild("PauseButton").gameObject).enabled = false;
		UI("timescale", hud, typeof(Text), typeof(timescalesc));
		UI("talk", hud, typeof(Text), typeof(talksc));
		// The rear-view mirror (a camera that keeps its offset to the car) and its button.
		Obj("RearView", null, typeof(Camera), typeof(camfollow));
		UI("mirror", hud, typeof(Image), typeof(button_mirror));
		// The touch controls: on phones only.
		var touch = UI("touch", hud).AddComponent<PlatformHandler>();
		touch.plat1 = RuntimePlatform.Android;
		touch.plat2 = RuntimePlatform.IPhonePlayer;
		UI("bluep1", canvas2, typeof(Animator));
		foreach (string nn in powers)
		{
			Power(pan1, nn, false);
		}
	}

	// What only the tutorial scene uses.
	static void TutorialPanel(Transform canvas, Transform hud, GameObject roads)
	{
		var panel = UI("tutorial", canvas);
		Transform lessons = UI("lessons", panel.transform).transform;
		for (int i = 0; i < 12; i++)
		{
			var l = UI("lesson" + i, lessons, typeof(Button)).transform;
			UI("label", l, typeof(Text));
			UI("check", l, typeof(Image));
		}
		UIs(UI("desc", panel.transform).transform, new[] { "text", "title" }, typeof(Text));
		var tm = panel.AddComponent<tutmanager>();
		tm.RM = roads;
		tm.aFont = new Font { name = "aFont" };
		tm.e1Font = new Font { name = "e1Font" };
		tm.e2Font = new Font { name = "e2Font" };
		UIs(canvas, new[] { "Paneltut2", "notif" }, typeof(Image));
		UI("tutRaw", canvas, typeof(RawImage));
		UI("olivers", hud, typeof(Text));
		Transform pw = UI("PowerButton", hud).transform;
		UI("bg", pw);
		Transform ps = UI("powers", pw).transform;
		Transform ps1 = UI("powers1", ps).transform;
		Transform ps2 = UI("powers2", ps).transform;
		Power(ps1, "22", false);
		Power(ps1, "23", false);
		Power(ps2, "32", false);
		Power(ps2, "41", false);
	}

	// The benchmark scene: benchmanager switches the light, the canvases and the camera animation.
	static void BenchScene()
	{
		Obj("Main Camera", null, typeof(Camera), typeof(Animator), typeof(Bloom)).tag = "MainCamera";
		// Shadows, occlusion culling and bloom all start on.
		Obj("Directional light", null, typeof(Light), typeof(lightsc)).GetComponent<Light>().shadows = LightShadows.Hard;
		UI("Canvas", null);
		UI("Canvas2", null);
		Obj("bench", null, typeof(benchmanager));
	}

	// buttonHander's scene: the older store and run flow.
	static void HanderScene()
	{
		// managerSc spawns police cars behind the Player once a run has started.
		Prefabs();
		Obj("Car", null, typeof(Rigidbody)).tag = "Player";
		Obj("Main Camera", null, typeof(Camera), typeof(Blur)).tag = "MainCamera";
		Obj("Directional light", null, typeof(Light), typeof(lightsc));
		Obj("manager", null, typeof(managerSc));
		Obj("RoadsMove", null);
		var canvas = UI("Canvas", null).transform;
		UI("menuPanel", canvas);
		UI("endPanel", canvas, typeof(Animator));
		UI("storePanel", canvas, typeof(Animator));
		UIs(canvas, new[] { "Text1i", "Text2i", "Text3i", "Text4i" }, typeof(Text));
		Transform right = UI("PanelRight", canvas).transform;
		UI("TextTitle", right, typeof(Text));
		for (int i = 1; i <= 3; i++)
		{
			var t = UI("Text" + i, right, typeof(Text)).transform;
			UI("level", t, typeof(Slider));
			UI("p", UI("buy", t).transform, typeof(Text));
		}
		UIs(right, new[] { "Text4", "check" }, typeof(Text));
		UI("Unlock", right, typeof(Button));
		// The store's item buttons in a column on the left, each with its level label; the next-run
		// items (41-43) are locked once bought (tempweap).
		Transform left = UI("PanelLeft", canvas).transform;
		string[] items = { "11", "12", "13", "21", "22", "23", "31", "32", "33", "41", "42", "43", "51", "52", "53" };
		for (int i = 0; i < items.Length; i++)
		{
			var b = UI("st1_Button" + items[i], left, typeof(Image), typeof(Button));
			b.transform.localPosition = new Vector3(-700f, 350f - 50f * i, 0f);
			((RectTransform)b.transform).sizeDelta = new Vector2(160f, 50f);
			UI("p", b.transform, typeof(Text)).GetComponent<Text>().raycastTarget = false;
			if (items[i][0] == '4')
			{
				b.AddComponent<tempweap>().prefa = "unlocked" + items[i];
			}
		}
		// The gamepad cursor over the canvas; it selects what it points at.
		Obj("EventSystem", null, typeof(EventSystem));
		Obj("UI_Cam", null, typeof(Camera));
		UI("cursor", canvas, typeof(cursormove));
		UI("powerPan", canvas, typeof(Animator));
		UI("HUD", UI("Canvas2", null).transform);
		Obj("EMTransition - Color", null, typeof(EMTransition));
		Obj("EMTransition - Color2", null, typeof(EMTransition));
		Obj("buttons", null, typeof(buttonHander));
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	// The pools' prefabs and the Resources prefabs that are not art; returns the first skin.
	static Transform Prefabs()
	{
		Pool("Cars", AICar("CarAI"), AICar("CarAI2"), AICar("CarAI3"),
			Asset("bullet", typeof(Rigidbody), typeof(SphereCollider), typeof(bulletsc)), Asset("SkidTrail"));
		Pool("Sand", Asset("sander", typeof(tornadosc)), Asset("sander 1", typeof(tornadosc)), Asset("sander 2", typeof(tornadosc)));
		Pool("Particles", Asset("CFX2_PoisonCloud", typeof(ParticleSystem)), Asset("CFX2_WWExplosion NoTrail", typeof(ParticleSystem)),
			Asset("Big Bang", typeof(ParticleSystem)), Asset("CFXM4 SmokePuff", typeof(ParticleSystem)),
			Asset("jugglehitsp", typeof(ParticleSystem), typeof(ringer)), Asset("reticle"));
		var text = Asset("Text", typeof(RectTransform), typeof(Text), typeof(Animator), typeof(textpresc));
		var notice = Asset("mynotification", typeof(Animator), typeof(notisc));
		Langs(notice, "en", "ar", "tr");
		var info = Asset("info", typeof(Animator), typeof(notisc));
		Langs(UI("box", info).transform, "en", "ar", "tr");
		Pool("Other", text, notice, info);
		Pool("Zombies", Asset("SimpleZombies_Police_Green"), Asset("SimpleZombies_RiotCop_Green"), Asset("SimpleZombies_Nazi_Green"));

		// skins/skinN: [0] collider, [1] body with Cube (flagPlane), Cube_turret, Cube_brain, Cube_virus.
		for (int i = 0; i < 25; i++)
		{
			var skin = Asset("skin" + i);
			Obj("collider", skin, typeof(BoxCollider)).layer = 10;
			var body = Obj("body", skin, typeof(Renderer));
			var cube = Obj("Cube", body.transform, typeof(Renderer));
			Obj("flagPlane", cube.transform, typeof(Renderer), typeof(MeshFilter));
			var turret = Obj("Cube_turret", body.transform, typeof(turretscript));
			Obj("muzzle", turret.transform);
			turret.SetActive(false);
			Obj("Cube_brain", body.transform).SetActive(false);
			Obj("Cube_virus", body.transform).SetActive(false);
			Resources.Register("skins/skin" + i, skin.gameObject);
		}

		var note = Asset("Notification", typeof(GUITexture), typeof(NotificationController));
		C<NotificationController>(note.gameObject).text = Obj("text", note, typeof(GUIText)).GetComponent<GUIText>();
		C<NotificationController>(note.gameObject).textShadow = Obj("shadow", note, typeof(GUIText)).GetComponent<GUIText>();
		Resources.Register("Notification", note.gameObject);
		return ((GameObject)Resources.Load("skins/skin0")).transform;
	}

	// A police car: root tagged Dangerous with a solid and a trigger collider (close calls), burning [1] particles.
	static Transform AICar(string name)
	{
		var t = Asset(name, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(CarAIControl), typeof(player_collision));
		t.gameObject.tag = "Dangerous";
		t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		var burning = Obj("burning", t);
		Obj("fire", burning.transform, typeof(ParticleSystem));
		Obj("smoke", burning.transform, typeof(ParticleSystem));
		burning.SetActive(false);
		Obj("aura", t).tag = "aura";
		Obj("siren", t, typeof(Light), typeof(blink_light));
		return t;
	}

	static void Pool(string name, params Transform[] prefabs)
	{
		var pool = Obj(name + "Pool", null).AddComponent<SpawnPool>();
		pool.poolName = name;
		foreach (Transform p in prefabs)
		{
			// Bullets are made ahead, as the pool's preload does: bulletsc.OnSpawned needs the Start
			// that its Awake invokes 0.05 s later.
			pool.AddPrefab(p, p.name == "bullet" ? 5 : 0);
		}
	}
}
