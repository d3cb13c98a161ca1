// The start: a console host in the place of the Unity player. It opens the first scene, runs the
// frames (30 a second) and takes the player's input as typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Each simulated frame stands for a thirtieth of a second of real time, so "wait 1.5" runs
	/// Math.Round(1.5 * 30) = 45 frames and "wait 0.01" rounds to 0 frames; Engine.Frame multiplies
	/// it by Time.timeScale, so a paused game still gets frames but no scaled time.
	/// </summary>
	const float FrameTime = 1f / 30;

	public static void Main()
	{
		Start("playerprefs.txt");
		// The loop ends when the quit command, Application.Quit or the end of input sets
		// Engine.quit; a null line from a closed input is read as "quit", so the preferences are
		// still saved.
		while (!Engine.quit)
			Do(Console.ReadLine() ?? "quit");
	}

	/// <summary>Starts the game with the preferences kept in prefsFile (none: empty, in memory).</summary>
	public static void Start(string prefsFile)
	{
		// Preferences are loaded before the first scene opens, because that scene's scripts run
		// Awake and Start inside Engine.Start and may read them there.
		PlayerPrefs.Load(prefsFile);
		Engine.Start(Scenes.List, Scenes.Build);
	}

	public static void Do(string line)
	{
		// Runs of spaces give no empty words, so a blank line leaves verb as "" and does nothing,
		// and first is null when only a verb was typed.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "", first = w.Length > 1 ? w[1] : null;
		// A command whose condition fails, such as "destroy" with an unknown name, drops through
		// every branch to the usage line; any words after the method name are joined back with
		// single spaces into one argument.
		if (verb == "click" && first != null)
			Click(first, w.Length > 2 ? string.Join(" ", w.Skip(2)) : null);
		else if (verb == "key" && first == "escape")
			Engine.Press(KeyCode.Escape, FrameTime);
		else if (verb == "wait" && first != null)
			for (int i = (int)Math.Round(Number(first) * 30); i > 0 && !Engine.quit; i--)
				Engine.Frame(FrameTime);
		else if (verb == "tilt" && w.Length == 4)
			Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
		else if (verb == "hit" && w.Length == 3 && Find(w[1]) && Find(w[2])) {
			// Both objects are looked up again here; the check above already printed "no object"
			// and stopped if either was missing.
			Engine.Collide(Find(w[1]), Find(w[2]));
			Engine.Frame(FrameTime);
		} else if (verb == "destroy" && Find(first)) {
			// Destroy only queues the object; the frame that follows removes it at its end, after
			// that frame's Update and LateUpdate calls.
			UnityEngine.Object.Destroy(Find(first));
			Engine.Frame(FrameTime);
		} else if (verb == "load" && first != null) {
			// LoadLevel only records the scene index (or prints an error for an unknown name); the
			// scene is rebuilt at the end of the following frame.
			Application.LoadLevel(first);
			Engine.Frame(FrameTime);
		} else if (verb == "show") {
			Console.WriteLine(Application.loadedLevelName);
			// Only active top-level objects are listed here; Show walks down to their active
			// children itself.
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && g.activeSelf))
				Show(g, 1);
		} else if (verb == "prefs")
			Console.WriteLine(string.Join(Environment.NewLine, PlayerPrefs.Lines()));
		else if (verb == "quit")
			Engine.quit = true;
		else if (verb != "")
			Console.WriteLine("commands: click METHOD [ARG], key escape, wait SECONDS, tilt X Y Z, hit A B, destroy NAME, load SCENE, show, prefs, quit");
		// The game keeps its preferences when it ends, by the quit command or its own Quit button.
		if (Engine.quit)
			PlayerPrefs.Save();
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same in every locale; a word that is not a
	/// number throws FormatException, which nothing here catches.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>The scene's object of that name, an active one first.</summary>
	public static GameObject Find(string name)
	{
		// OrderBy on a bool puts false first, so active objects come before inactive ones, and
		// since the sort is stable the scene's order decides among equals; null comes back when no
		// object has the name.
		GameObject g = Engine.objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		if (g == null)
			Console.WriteLine("no object " + name);
		return g;
	}

	/// <summary>A button press: the public METHOD of the scene's script that has it (SCRIPT.METHOD picks one).</summary>
	static void Click(string what, string arg)
	{
		string[] parts = what.Split('.');
		// "MyStoreController.buy" gives script "MyStoreController" and method "buy"; a bare "buy"
		// leaves script null so any script may match; "a.b.c" has three parts, so script stays
		// null and only "c" is used.
		string script = parts.Length == 2 ? parts[0] : null, method = parts[parts.Length - 1];
		// Only scripts on active objects count, DeclaredOnly keeps inherited members such as
		// Invoke from matching, and methods with more than one parameter are skipped.
		var found = (from g in Engine.objects where g.activeInHierarchy
			from c in g.components where c is MonoBehaviour && (script == null || c.GetType().Name == script)
			let m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			where m != null && m.GetParameters().Length <= 1 select new { c, m }).ToList();
		List<string> scripts = found.Select(f => f.c.GetType().Name).Distinct().ToList();
		// Matches are counted by distinct script type, so the same script on several objects is
		// not ambiguous and the first object in scene order receives the click.
		if (scripts.Count != 1) {
			Console.WriteLine(scripts.Count == 0 ? "no script here has " + method : "which one: " + string.Join(", ", scripts.Select(s => s + "." + method)));
			return;
		}
		// A one-parameter method gets the typed argument, or "" when none was typed.
		Engine.Send(found[0].c, method, found[0].m.GetParameters().Length == 0 ? new object[0] : new object[] { arg ?? "" });
		Engine.Frame(FrameTime);
	}

	static void Show(GameObject g, int depth)
	{
		List<string> shown = new List<string> { new string(' ', 2 * depth) + g.name };
		// Position and rotation are printed only for objects away from the origin or turned.
		if (g.transform.position.magnitude > 0 || g.transform.eulerAngles.magnitude > 0)
			shown.Add("at " + g.transform.position + " turned " + g.transform.eulerAngles);
		foreach (Component c in g.components) {
			if (c is Text)
				shown.Add("text \"" + ((Text)c).text + "\"");
			else if (c is Image)
				shown.Add("fill " + Decimal(((Image)c).fillAmount) + " colour " + ((Image)c).color + (((Image)c).enabled ? "" : " hidden"));
			else if (c is Animator)
				shown.AddRange(((Animator)c).bools.Select(b => b.Key + "=" + b.Value));
			else if (c is AudioSource)
				shown.Add("volume " + Decimal(((AudioSource)c).volume));
			// An Image already reports "hidden" on its own, so it is left out of the generic "off"
			// line.
			if (c is Behaviour && !((Behaviour)c).enabled && !(c is Image))
				shown.Add(c.GetType().Name + " off");
		}
		Console.WriteLine(string.Join(" ", shown));
		// Inactive children and everything under them are left out of the listing.
		foreach (Transform child in g.transform.children.Where(t => t.gameObject.activeSelf))
			Show(child.gameObject, depth + 1);
	}

	/// <summary>
	/// Up to three decimals with trailing zeros dropped: 0.5 prints "0.5", 1 prints "1", 0.12345
	/// prints "0.123".
	/// </summary>
	static string Decimal(float f) { return f.ToString("0.###", CultureInfo.InvariantCulture); }
}
