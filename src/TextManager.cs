using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class TextManager : MonoBehaviour
{
	private static TextManager m_Instance;
	private string m_currentLocaleId;
	private Locale m_currentLocale;
	private List<Locale> m_localesList;
	
	/// <summary>
	/// Unity objects should be set up in Awake, not the constructor, because the engine creates the
	/// object itself.
	/// </summary>
	public TextManager ()
	{
	}

	private void Awake ()
	{
	}

	private void Parse(XmlDocument doc)
	{
	}

	public void ReapplyStringTable()
	{
	}
	
	private void updateSystemLocale ()
	{
	}
}
