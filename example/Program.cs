using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the boot scene (or the scene named by the first argument) as a development build and
/// plays the lines of standard input: "wait N" runs N seconds, "tap NAME" taps the button on the
/// object NAME, "click TEXT" presses the OnGUI control captioned TEXT, "shoot NAME" is the
/// player's shot at the object NAME, anything else is a command to the active Scaleform movie.
/// One second runs after each line, two at the end.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Debug.isDebugBuild = true;
		Scenes.Register();
		EngineHost.LoadLevel(args.Length > 0 ? args[0] : Scenes.INTRO);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			string[] parts = line.Split(new char[] { ' ' }, 2);
			string rest = parts.Length > 1 ? parts[1] : "";
			if (parts[0] == "wait")
				EngineHost.RunSeconds(float.Parse(rest, CultureInfo.InvariantCulture));
			else if (parts[0] == "tap")
				Tap(rest);
			else if (parts[0] == "click")
				EngineHost.Click(rest);
			else if (parts[0] == "shoot")
				Shoot(rest);
			else if (ScaleformMovie.active != null)
				ScaleformMovie.active.SendCommand(parts[0], rest);
			else
				Console.WriteLine("no Scaleform movie is active");
			EngineHost.RunSeconds(1f);
		}
		EngineHost.RunSeconds(2f);
	}

	/// <summary>
	/// A touch on the object: the player's shot at its first collider's centre (or its position).
	/// </summary>
	private static void Shoot(string name)
	{
		GameObject target = GameObject.Find(name);
		Component player = (Component)UnityEngine.Object.FindObjectOfType(typeof(PlayerModelBehaviour));
		if (target == null || player == null)
		{
			Console.WriteLine("nothing to shoot at " + name);
			return;
		}
		Collider collider = target.GetComponentInChildren<Collider>();
		player.gameObject.SendMessage("Shoot", collider != null ? collider.bounds.center : target.transform.position);
	}

	private static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		UIButton button = target != null ? target.GetComponent<UIButton>() : null;
		if (button != null)
			button.Tap();
		else
			Console.WriteLine("no button on " + name);
	}
}
