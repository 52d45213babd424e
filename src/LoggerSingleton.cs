/// <summary>
/// The levels a message is logged at: a message is shown while its level is not above the
/// logger's; a message at Disabled is never shown.
/// </summary>
public class LoggerSingleton
{
	public enum Level
	{
		Disabled,
		Error,
		Info,
		Full,
	}
}

/// <summary>
/// One logger of type T for the whole program.
/// </summary>
public class LoggerSingleton<T> where T : LoggerSingleton<T>, new()
{
	private static T m_Instance;

	public static LoggerSingleton.Level level = LoggerSingleton.Level.Info;

	public static T Instance
	{
		get
		{
			if (m_Instance == null)
				m_Instance = new T();
			return m_Instance;
		}
	}

	public static void debug(object sender, string message, LoggerSingleton.Level messageLevel)
	{
		if (messageLevel != LoggerSingleton.Level.Disabled && messageLevel <= level)
			global::Debug.Log(sender.GetType().Name + ": " + message);
	}

	public void Debug(string message)
	{
		debug(this, message, LoggerSingleton.Level.Info);
	}

	public void Warning(string message)
	{
		global::Debug.LogWarning(message);
	}

	public void Error(string message)
	{
		global::Debug.LogError(message);
	}
}
