using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player would: fresh prefs, keys, taps on what is drawn, the log.
public abstract class Play
{
	protected static void Open(int scene)
	{
		Host.Reset();
		Scenes.Register();
		Host.Load(scene);
		Host.Frame();
	}

	protected static void Tap(string style)
	{
		Rect r = Host.screen.Last(d => d.style == style && d.kind == "button").rect;
		Host.Click(r.x + r.width / 2, r.y + r.height / 2);
	}

	protected static bool Drawn(string text) { return Host.screen.Any(d => d.text == text || d.style == text); }

	protected static int Count(string line) { return Host.log.Count(l => l == line); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }
}
