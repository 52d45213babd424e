/// <summary>
/// One logger of type T for the whole program; messages below Level are dropped.
/// </summary>
public class LoggerSingleton<T> where T : LoggerSingleton<T>, new()
{
	public enum LogLevel
	{
		Debug,
		Warning,
		Error,
	}

	private static T m_Instance;

	public LogLevel Level = LogLevel.Debug;

	public static T Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new T();
			return m_Instance;
		}
	}

	public void Debug(string message)
	{
		if (Level <= LogLevel.Debug)
			global::Debug.Log(message);
	}

	public void Warning(string message)
	{
		if (Level <= LogLevel.Warning)
			global::Debug.LogWarning(message);
	}

	public void Error(string message)
	{
		global::Debug.LogError(message);
	}
}
