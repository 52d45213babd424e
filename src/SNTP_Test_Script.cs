using UnityEngine;
using System;
using System.Net.Sockets;
using GalsaVio.Components.SNTP;

public class SNTP_Test_Script : MonoBehaviour
{
	private void OnGUI()
	{
	}

	/// <summary>
	/// Returns void, so the time arrives only through callback.
	/// </summary>
	public static void RequestTrueLocalTime(Action<DateTime> callback)
	{
	}
}
