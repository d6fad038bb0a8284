// The start: the host's part that Unity plays on the phone. Builds the scenes and runs typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	const string PrefsFile = "playerprefs.txt";

	static void Main(string[] args)
	{
		// Number formatting follows the invariant culture, so positions print with a dot, as in
		// (0, 5, -10), whatever the machine's locale; int.Parse below uses it too.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Host.echo = Console.WriteLine;
		Host.LoadPrefs(PrefsFile);
		Scenes.Register();
		Console.WriteLine("Commands: key [NAME], click X Y, frames [N], collide A B, screen, show NAME, prefs, quit");
		// The optional argument is a scene index in the order Scenes.Register adds them, so 0
		// opens Splash and 7 opens AdTest.
		Host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			// Runs of spaces are dropped, so a blank line gives no words and falls into the empty
			// case.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A missing or unparsable argument, as in "click 5", throws here and is printed as an
			// Error line; the loop then goes on.
			try
			{
				switch (w.Length == 0 ? "" : w[0])
				{
					case "": break;
					case "key": Host.Key(w.Length > 1 ? w[1] : null); break;
					case "click": Host.Click(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
					case "frames": Host.Frames(w.Length > 1 ? int.Parse(w[1]) : 1); break;
					case "collide": Host.Collide(Named(w[1]), Named(w[2])); break;
					case "screen": Host.screen.ForEach(d => Console.WriteLine(d)); break;
					case "show": Show(Named(w[1])); break;
					case "prefs": foreach (string p in Host.Prefs()) Console.WriteLine(p); break;
					default: Console.WriteLine("Unknown command: " + w[0]); break;
				}
			}
			catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
		}
		// Reached only after "quit" or at the end of input.
		Host.SavePrefs(PrefsFile);
	}

	static GameObject Named(string name)
	{
		GameObject g = GameObject.Find(name);
		// Throwing lets the loop's catch report a mistyped name, rather than the command failing
		// later on a null.
		if (g == null) throw new ArgumentException("no active object named " + name);
		return g;
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + " [" + g.tag + "] at " + g.transform.position + ", scale " + g.transform.localScale
			+ (g.GetComponent<Animation>() == null ? "" : ", playing " + (g.GetComponent<Animation>().playing ?? "nothing")));
		// Lists each script's own public fields (DeclaredOnly leaves out inherited ones) and marks
		// disabled scripts "(off)".
		foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>())
			Console.WriteLine("  " + m.GetType().Name + (m.enabled ? "" : " (off)") + ": " + string.Join(", ",
				m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(f => f.Name + "=" + Value(f.GetValue(m)))));
	}

	static string Value(object v)
	{
		// The overloaded == makes a destroyed object print as null; arrays print their items in
		// brackets, so goldBuyValue shows as [100 250 500].
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		return v is Array a ? "[" + string.Join(" ", a.Cast<object>().Select(Value)) + "]" : Convert.ToString(v);
	}
}
