using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading;
using UnityEngine;

// The engine's part: builds the lobby scene in code and runs the commands read on standard input.
public static class Scene
{
	public static bool realTime;
	static GameObject m_root;

	static void Main()
	{
		realTime = true;
		Build();
		while (Run(Console.ReadLine()))
		{
		}
	}

	// As the engine loads a scene: the objects under an inactive root, their fields set, then the
	// root activated, so that Awake runs after the fields are set, and a first frame.
	public static GameObject Build()
	{
		m_root = new GameObject("Lobby");
		m_root.SetActive(false);
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject camera = Add("Camera", m_root);
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();

		LobbyHudHandler hud = Add("Hud", m_root).AddComponent<LobbyHudHandler>();
		hud.labelMoneyCount = Label("Money", hud.gameObject, 0, 300);
		hud.MoneyRiseParticles = Add("Particles", hud.gameObject).AddComponent<ParticleSystem>();
		Button("Shop", hud.gameObject, hud.gameObject, "on_button_shop", -300, 300);
		Button("Settings", hud.gameObject, hud.gameObject, "on_button_settings", 300, 300);
		Button("Help", hud.gameObject, hud.gameObject, "on_button_help", 300, 250);

		GameObject lamps = Add("Lamps", m_root);
		GameObject prelight = Add("Prelight", prefabs);
		prelight.AddComponent<UITexture>();
		Add("Lamp", prelight);
		Add("Halo", prelight).transform.localScale = new Vector3(0, 0, 1);
		Material on = new Material { name = "LampOn" }, off = new Material { name = "LampOff" };
		// Each side of a square frame round the centre: its start and its direction.
		float[] sides = { -200, 200, 1, 0, 200, 200, 0, -1, 200, -200, -1, 0, -200, -200, 0, 1 };
		for (int i = 0; i < sides.Length; i += 4)
		{
			LightsPath path = Add("Path" + (i / 4 + 1), lamps, sides[i], sides[i + 1]).AddComponent<LightsPath>();
			path.prelight = prelight;
			path.dis = 100;
			path.amount = 4;
			path.diraction = new Vector2(sides[i + 2], sides[i + 3]);
			path.mat1 = on;
			path.mat2 = off;
			GameObject glow = Add("Glow" + (i / 4 + 1), lamps, sides[i] * 1.2f, sides[i + 1] * 1.2f);
			glow.tag = "Glow";
			glow.transform.localScale = new Vector3(0, 0, 1);
		}

		GameObject wheelButton = Add("WheelButton", m_root, 0, -300);
		WheelOfFortuneButton button = wheelButton.AddComponent<WheelOfFortuneButton>();
		button.wheelSprite = Add("WheelSprite", wheelButton).AddComponent<UISprite>();
		button._collider = wheelButton.AddComponent<BoxCollider>();
		button.timerView = wheelButton.AddComponent<TimerView>();
		button.timerView.labelTimer = Label("Timer", wheelButton, 0, -40);
		Add("Spin", m_root, 300, -300).AddComponent<UISlotController>();
		Add("Notifications", m_root).AddComponent<NotificationUtils>();
		Add("Timers", m_root).AddComponent<TimerManager>();
		Set(Add("Windows", m_root).AddComponent<WindowManager>(), "m_windows", new[] { Shop(prefabs),
			Window("SettingsWindow", EGameWindow.wnd_settings, prefabs, "SettingsClose"),
			Window("HelpWindow", EGameWindow.wnd_help, prefabs, "HelpClose"), Wheel(prefabs), Win(prefabs) });
		m_root.SetActive(true);
		Engine.Frame(1 / 60f);
		return m_root;
	}

	static WindowBase Shop(GameObject prefabs)
	{
		WindowBase window = Window("ShopWindow", EGameWindow.wnd_shop, prefabs, "ShopClose");
		GameObject go = window.gameObject;
		ExtraMarkCountWndController shop = go.AddComponent<ExtraMarkCountWndController>();
		shop.labelScatterCount = Label("ScatterCount", go, -100, 50);
		shop.labelWildCount = Label("WildCount", go, 0, 50);
		shop.labelBonusCount = Label("BonusCount", go, 100, 50);
		Set(shop, "m_Prices", new[] { Label("BonusPrice", go, 100), Label("WildPrice", go), Label("ScatterPrice", go, -100) });
		return window;
	}

	static WindowBase Wheel(GameObject prefabs)
	{
		WindowBase window = Window("WheelWindow", EGameWindow.wnd_wheel_fortune, prefabs, "WheelClose");
		GameObject go = window.gameObject;
		GUIWheelOfFortuneHandler handler = go.AddComponent<GUIWheelOfFortuneHandler>();
		WheelWinManager prizes = go.AddComponent<WheelWinManager>();
		string[] names = { "Crystals", "Treasury", "MagicBox", "Wild", "Bonus", "Scatter" };
		Set(prizes, "m_WinLbls", Array.ConvertAll(names, n => Label(n, go, 200, 0)));
		Set(prizes, "m_WBS", Add("PackTexture", go, 200, -50).AddComponent<UITexture>());
		Set(handler, "m_WinMngr", prizes);
		GameObject wheel = Add("Wheel", go);
		wheel.AddComponent<BoxCollider>();
		handler.wheelHandler = wheel.AddComponent<FortuneWheelHandler>();
		handler.wheelHandler.GUIFortuneHandler = handler;
		// Twelve pegs on the rim, 30 degrees apart.
		for (int i = 0; i < 12; i++)
			Add("Peg" + (i + 1), wheel, 100 * (float)Math.Cos(i * Math.PI / 6), 100 * (float)Math.Sin(i * Math.PI / 6)).AddComponent<Collider2D>().radius = 4;
		handler.wheel = wheel.transform;
		handler.buttonPush = Button("Push", go, go, "OnGoClick", 0, -160);
		handler.window = window;
		// Above the rim, its reach is wider than a frame's turn at the top speed and narrower than
		// the gap between two pegs.
		GameObject arrow = Add("Arrow", go, 0, 108);
		arrow.AddComponent<FortuneArrowHandler>();
		handler.arrowCollider = arrow.AddComponent<Collider2D>();
		handler.arrowCollider.radius = 12;
		handler.arrowCollider.enabled = false;
		return window;
	}

	static WindowBase Win(GameObject prefabs)
	{
		WindowBase window = Window("WinWindow", EGameWindow.wnd_win_wheel_fortune, prefabs, "WinClose");
		window.labelText = Label("WinText", window.gameObject);
		Button("WinOK", window.gameObject, window.gameObject, "on_button_ok", 0, -100);
		return window;
	}

	static WindowBase Window(string name, EGameWindow type, GameObject prefabs, string close)
	{
		GameObject go = Add(name, prefabs);
		go.SetActive(false);
		WindowBase window = go.AddComponent<WindowBase>();
		window.type = type;
		Button(close, go, go, "on_button_close", 250, 250);
		return window;
	}

	static GameObject Add(string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}

	static UILabel Label(string name, GameObject parent, float x = 0, float y = 0)
	{
		return Add(name, parent, x, y).AddComponent<UILabel>();
	}

	static GameObject Button(string name, GameObject parent, GameObject target, string function, float x = 0, float y = 0)
	{
		GameObject go = Add(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return go;
	}

	// Sets a field as the engine does, private [SerializeField] ones too.
	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	// Runs one command, then one frame; false once the game has quit.
	public static bool Run(string line)
	{
		string[] words = (line ?? "quit").Trim().Split(' ', 2);
		switch (words[0])
		{
			case "click" when words.Length > 1:
				GameObject go = GameObject.Find(words[1]);
				BoxCollider collider = go == null ? null : go.GetComponent<BoxCollider>();
				if (go == null)
					Console.WriteLine("no active object named " + words[1]);
				else if (collider != null && !collider.enabled)
					Console.WriteLine(words[1] + " takes no clicks now");
				else
					go.SendMessage("OnClick");
				break;
			case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				Stopwatch clock = Stopwatch.StartNew();
				for (int i = 1; i < seconds * 60; i++)
				{
					if (realTime)
						Thread.Sleep(Math.Max(0, (int)(i * 1000 / 60f - clock.ElapsedMilliseconds)));
					Engine.Frame(1 / 60f);
				}
				break;
			case "show":
				Show(m_root, 0);
				break;
			case "quit":
				Application.Quit();
				return false;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
		Engine.Frame(1 / 60f);
		return true;
	}

	// Each active object on a line, with its label's text, and its scale and z angle where they
	// are not 1 and 0.
	static void Show(GameObject go, int depth)
	{
		if (!go.activeSelf)
			return;
		UILabel label = go.GetComponent<UILabel>();
		float scale = go.transform.localScale.x, angle = go.transform.localEulerAngles.z;
		Console.WriteLine(new string(' ', 2 * depth) + go.name + (label == null ? "" : " \"" + label.text.Replace("\n", "\\n") + "\"")
			+ (scale == 1 ? "" : " scale " + scale.ToString("0.##", CultureInfo.InvariantCulture))
			+ (angle == 0 ? "" : " z " + angle.ToString("0.#", CultureInfo.InvariantCulture)));
		for (int i = 0; i < go.transform.childCount; i++)
			Show(go.transform.GetChild(i).gameObject, depth + 1);
	}
}
