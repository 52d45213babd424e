using UnityEngine;
using System;
using System.Net.Sockets;
using GalsaVio.Components.SNTP;

public class SNTP_Test_Script : MonoBehaviour
{
	/// <summary>
	/// Environment variable naming the time server as host:port (e.g. 127.0.0.1:12300).
	/// </summary>
	public const string SERVER_SETTING = "SNTP_SERVER";
	
	private string m_trueTime;
	
	private void OnGUI()
	{
		if (GUILayout.Button("RequestTrueLocalTime"))
			RequestTrueLocalTime(delegate(DateTime time) { m_trueTime = time.ToString("u"); });
		if (m_trueTime != null)
			GUILayout.Label("True time: " + m_trueTime);
	}

	/// <summary>
	/// Returns void, so the time arrives only through callback.
	/// </summary>
	public static void RequestTrueLocalTime(Action<DateTime> callback)
	{
		// The server comes from the setting; without it there is none, as in DailyBonus.
		string setting = System.Environment.GetEnvironmentVariable(SERVER_SETTING);
		if (string.IsNullOrEmpty(setting))
		{
			Debug.Log("RequestTrueLocalTime::ErrorNotSMTPServer::NoServers");
			callback(DateTime.UtcNow);
			return;
		}
		int colon = setting.LastIndexOf(':');
		RemoteSNTPServer server = colon < 0
			? new RemoteSNTPServer(setting)
			: new RemoteSNTPServer(setting.Substring(0, colon), int.Parse(setting.Substring(colon + 1)));
		
		// The answer comes on a worker thread, and so does the callback.
		SNTPClient client = new SNTPClient(server);
		client.QueryServerCompleted += delegate(object sender, QueryServerCompletedEventArgs e)
		{
			if (e.Succeeded)
			{
				callback(DateTime.UtcNow + e.Data.LocalClockOffset);
			}
			else
			{
				Debug.Log("RequestTrueLocalTime::Error::" + e.ErrorData.ErrorText);
				callback(DateTime.UtcNow);
			}
		};
		client.QueryServerAsync();
	}
}
