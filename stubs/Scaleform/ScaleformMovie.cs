// Stand-in for the Scaleform GFx plug-in's movie component: a Flash movie that the game calls into
// and that reports the player's clicks back. No movie is shown: each call prints one line
// "scaleform: Function(arg, ...)", and the host feeds commands in through SendCommand.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class ScaleformMovie : MonoBehaviour
{
	/// <summary>
	/// The movie enabled last (null once it is disabled).
	/// </summary>
	public static ScaleformMovie active;

	private void OnEnable()
	{
		active = this;
	}

	private void OnDisable()
	{
		if (active == this)
			active = null;
	}

	/// <summary>
	/// Calls the movie's ActionScript function; the stand-in prints the call and returns null.
	/// </summary>
	public object Call(string functionName, params object[] args)
	{
		List<string> parts = new List<string>();
		foreach (object arg in args ?? new object[] { null })
			parts.Add(Format(arg));
		Console.WriteLine("scaleform: " + functionName + "(" + string.Join(", ", parts) + ")");
		return null;
	}

	private static string Format(object arg)
	{
		if (arg == null)
			return "null";
		if (arg is bool)
			return (bool)arg ? "true" : "false";
		if (arg is string)
			return (string)arg;
		if (arg is DictionaryEntry)
			return Format(((DictionaryEntry)arg).Key) + ": " + Format(((DictionaryEntry)arg).Value);
		IEnumerable list = arg as IEnumerable;
		if (list != null)
		{
			List<string> items = new List<string>();
			foreach (object item in list)
				items.Add(Format(item));
			return "[" + string.Join(", ", items) + "]";
		}
		return Convert.ToString(arg, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// A command from the movie (a click in the menu): OnScaleformCommand(command, args) on every
	/// component of this object.
	/// </summary>
	public void SendCommand(string command, string args)
	{
		foreach (Component c in GetComponents<Component>())
		{
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethod("OnScaleformCommand", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, new Type[] { typeof(string), typeof(string) }, null);
				if (m == null)
					continue;
				try
				{
					m.Invoke(c, new object[] { command, args });
				}
				catch (TargetInvocationException e)
				{
					Console.Error.WriteLine(e.InnerException);
				}
				break;
			}
		}
	}
}
