// The start: builds one of the game's scenes, runs it and plays a player's typed acts, one per line.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Program
{
	const string Usage = "commands: press NAME, release NAME, axis NAME VALUE, click LABEL, call OBJECT METHOD [ARG], "
		+ "hit|enter|exit OBJECT TAG [NAME], wait SECONDS, show NAME, prefs KEY, quit";

	public static int Main(string[] args)
	{
		PlayerPrefs.FilePath = Path.Combine(Environment.CurrentDirectory, "prefs.txt");
		Engine.Output = Console.WriteLine;
		if (!Start(args))
		{
			Console.WriteLine("usage: [scene] [phone]; scenes: " + string.Join(", ", Scenes.Names));
			return 1;
		}
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				string result = Do(line);
				if (result != null)
				{
					Console.WriteLine(result);
				}
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null)
				{
					e = e.InnerException;
				}
				Console.WriteLine("error: " + (e is ArgumentException ? e.Message : e.GetType().Name + ": " + e.Message + At(e)));
			}
		}
		// Saves the prefs and sends OnApplicationQuit.
		Engine.Quit();
		return 0;
	}

	/// <summary>
	/// The start's words: builds the scene (game by default), after "phone" as the phone build
	/// (Android), and runs its first second. False for an unknown word. The tests start the same way.
	/// </summary>
	public static bool Start(params string[] args)
	{
		int scene = Array.IndexOf(Scenes.Names, args.Length > 0 ? args[0] : "game");
		if (scene < 0 || args.Length > 1 && args[1] != "phone")
		{
			return false;
		}
		if (args.Length > 1)
		{
			Application.platform = RuntimePlatform.Android;
		}
		Scenes.Register();
		Engine.Scenes[scene]();
		Engine.Run(1f);
		return true;
	}

	// Where a script threw: its first frame with a file line.
	static string At(Exception e)
	{
		StackFrame f = new StackTrace(e, true).GetFrames().FirstOrDefault(x => x.GetFileLineNumber() > 0 && Path.GetFileName(x.GetFileName()) != "Program.cs");
		return f == null ? "" : " at " + f.GetMethod().DeclaringType?.Name + "." + f.GetMethod().Name + " (" + Path.GetFileName(f.GetFileName()) + ":" + f.GetFileLineNumber() + ")";
	}

	/// <summary>One typed line; returns what show and prefs print. The tests play the same lines.</summary>
	public static string Do(string line)
	{
		// Words; a name with spaces is written in double quotes ("Main Camera").
		string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
		return w.Length == 0 ? null : Act(w, line.Trim());
	}

	static string Act(string[] w, string line)
	{
		string Arg(int i) => i < w.Length ? w[i] : throw new ArgumentException("missing argument; " + Usage);
		float Num(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
		switch (w[0])
		{
			case "press": Input.Press(Arg(1)); break;
			case "release": Input.Release(Arg(1)); break;
			case "axis": Input.SetAxis(Arg(1), Num(2)); break;
			case "click": Click(Rest(line)); break;
			case "call": Call(Find(Arg(1), false), Arg(2), w.Length > 3 ? w[3] : null); break;
			case "hit":
			case "enter":
			case "exit": Touch(w[0], Find(Arg(1), false), Arg(2), w.Length > 3 ? w[3] : null); break;
			case "wait": Engine.Run(Num(1)); return null;
			case "show": return Show(Find(Rest(line), true));
			case "prefs": return Pref(Rest(line));
			default: throw new ArgumentException("unknown command " + w[0] + "; " + Usage);
		}
		// The act is seen by the next frame (button "Down"/"Up" states, OnGUI clicks).
		Engine.Frame();
		return null;
	}

	// An OnGUI button, or a button of the rate popup while it is shown.
	static void Click(string label)
	{
		MNRateUsPopup p = MNRateUsPopup.Shown;
		if (p != null && (label == p.rate || label == p.decline || label == p.remind))
		{
			MNRateUsPopup.Answer(label == p.rate ? MNDialogResult.RATED : label == p.decline ? MNDialogResult.DECLINED : MNDialogResult.REMIND);
			return;
		}
		GUI.Click(label);
	}

	// The rest of the line after the command word, unquoted: a label, a name or a key with spaces.
	static string Rest(string line)
	{
		string r = line.Substring(line.IndexOf(' ') + 1).Trim().Trim('"');
		return r.Length > 0 && line.Contains(' ') ? r : throw new ArgumentException("missing argument; " + Usage);
	}

	// An active object by name, or by path ("Canvas/Menu/3"); show also finds inactive children.
	static GameObject Find(string path, bool inactive)
	{
		string[] parts = path.Split('/');
		GameObject g = GameObject.Find(parts[0]);
		if (g == null && inactive)
		{
			g = Scenes.Roots.Where(r => r).Select(r => r.name == parts[0] ? r.transform : Child(r.transform, parts[0])).FirstOrDefault(t => t != null)?.gameObject;
		}
		for (int i = 1; g != null && i < parts.Length; i++)
		{
			g = g.transform.FindChild(parts[i])?.gameObject;
		}
		return g != null ? g : throw new ArgumentException("no object " + path);
	}

	static Transform Child(Transform t, string name)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform c = t.GetChild(i).name == name ? t.GetChild(i) : Child(t.GetChild(i), name);
			if (c != null)
			{
				return c;
			}
		}
		return null;
	}

	// A UI button's click: the named method, public or private, on the first component that has it.
	static void Call(GameObject g, string method, string arg)
	{
		int n = arg == null ? 0 : 1;
		foreach (Component c in g.GetComponentsInChildren<Component>(true).Where(c => c.gameObject == g))
		{
			MethodInfo m = null;
			for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && (x.GetParameters().Length == n || n == 0 && Pointer(x)));
			}
			if (m != null)
			{
				m.Invoke(c, Pointer(m) ? new object[] { new PointerEventData(EventSystem.current) }
					: n == 0 ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
				return;
			}
		}
		throw new ArgumentException("no method " + method + " with " + n + " argument(s) on " + g.name);
	}

	// A pointer handler (OnPointerClick): the click the event system would pass it.
	static bool Pointer(MethodInfo m) => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(PointerEventData);

	// A contact the physics would find: the named object when it exists with that tag, else a
	// temporary one with the tag and a collider (a trigger for enter/exit), put away afterwards.
	static void Touch(string verb, GameObject target, string tag, string name)
	{
		bool trigger = verb != "hit";
		GameObject other = name != null ? GameObject.Find(name) : null;
		Collider col = other != null && other.tag == tag
			? other.GetComponentsInChildren<Collider>().Where(c => c.gameObject == other).OrderBy(c => c.isTrigger != trigger).FirstOrDefault()
			: null;
		bool temp = col == null;
		if (temp)
		{
			other = new GameObject(name ?? "other");
			other.tag = tag;
			other.transform.position = target.transform.position;
			var box = other.AddComponent<BoxCollider>();
			box.isTrigger = trigger;
			box.size = new Vector3(2f, 2f, 2f);
			col = box;
		}
		if (trigger)
		{
			target.SendMessage(verb == "enter" ? "OnTriggerEnter" : "OnTriggerExit", col);
		}
		else
		{
			target.SendMessage("OnCollisionEnter", new Collision(col, new Vector3(0f, 0f, 10f)));
		}
		// Kept (inactive) rather than destroyed: a crash keeps reading the other car's transform.
		if (temp && other)
		{
			other.SetActive(false);
		}
	}

	static string Show(GameObject g)
	{
		// A text switched off (another language's, say) is marked, as the player does not see it.
		string hidden = g.activeSelf ? "" : "(hidden) ";
		if (g.GetComponent<Text>() != null)
		{
			return hidden + g.GetComponent<Text>().text;
		}
		if (g.GetComponent<TextMesh>() != null)
		{
			return hidden + g.GetComponent<TextMesh>().text;
		}
		if (g.GetComponent<GUIText>() != null)
		{
			return hidden + g.GetComponent<GUIText>().text;
		}
		Animator anim = g.GetComponent<Animator>();
		return "active=" + g.activeSelf + " position=" + g.transform.position + " rotation=" + g.transform.eulerAngles
			+ (anim != null ? " state=" + (anim.state ?? "(none)") : "")
			+ (g.GetComponent<Slider>() != null ? " value=" + g.GetComponent<Slider>().value.ToString("0.###", CultureInfo.InvariantCulture) : "")
			+ (g.GetComponent<Button>() != null ? " interactable=" + g.GetComponent<Button>().interactable : "")
			// UI hidden by a zero scale (the run's HUD, the results panel).
			+ (g.transform.localScale != Vector3.one ? " scale=" + g.transform.localScale : "")
			// A push or an explosion's (velocities are stored, not simulated); a particle system's emission.
			+ (g.GetComponent<Rigidbody>() != null && g.GetComponent<Rigidbody>().velocity != Vector3.zero ? " velocity=" + g.GetComponent<Rigidbody>().velocity : "")
			+ (g.GetComponent<ParticleSystem>() != null ? " emission=" + g.GetComponent<ParticleSystem>().enableEmission : "")
			+ (g.GetComponent<Light>() != null ? " intensity=" + g.GetComponent<Light>().intensity.ToString("0.###", CultureInfo.InvariantCulture) + " shadows=" + g.GetComponent<Light>().shadows : "")
			+ (g.GetComponent<Camera>() != null ? " occlusionCulling=" + g.GetComponent<Camera>().useOcclusionCulling : "")
			+ (g.GetComponent<EventSystem>() != null ? " selected=" + (g.GetComponent<EventSystem>().currentSelectedGameObject ? g.GetComponent<EventSystem>().currentSelectedGameObject.name : "(none)") : "")
			// Scripts and effects switched off (a camera effect, say).
			+ string.Concat(g.GetComponentsInChildren<Behaviour>(true).Where(b => b.gameObject == g && !b.enabled).Select(b => " off=" + b.GetType().Name));
	}

	// A saved value, whichever of string, int or float it was saved as.
	static string Pref(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return "(not set)";
		}
		if (PlayerPrefs.GetString(key, null) != null)
		{
			return PlayerPrefs.GetString(key);
		}
		if (PlayerPrefs.GetInt(key, 0) == PlayerPrefs.GetInt(key, 1))
		{
			return PlayerPrefs.GetInt(key).ToString(CultureInfo.InvariantCulture);
		}
		return PlayerPrefs.GetFloat(key).ToString(CultureInfo.InvariantCulture);
	}
}
