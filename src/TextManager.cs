using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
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

	/// <summary>
	/// Loads the string tables from Resources/texts.xml and picks the system language's table.
	/// </summary>
	private void Awake ()
	{
		m_Instance = this;
		TextAsset asset = Resources.Load("texts") as TextAsset;
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(asset.text);
		Parse(doc);
		updateSystemLocale();
		ReapplyStringTable();
		Debug.Log("TextManager: " + m_localesList.Count + " locales, locale " + m_currentLocaleId + " with " + m_currentLocale.Count + " strings");
	}

	private void Parse(XmlDocument doc)
	{
		m_localesList = new List<Locale>();
		foreach (XmlNode node in doc.SelectNodes("texts/locale"))
			m_localesList.Add(new Locale(node));
	}

	/// <summary>
	/// Makes the table of m_currentLocaleId the current one (the first table when there is none).
	/// </summary>
	public void ReapplyStringTable()
	{
		m_currentLocale = m_localesList[0];
		foreach (Locale locale in m_localesList)
		{
			if (locale.Id == m_currentLocaleId)
				m_currentLocale = locale;
		}
		m_currentLocaleId = m_currentLocale.Id;
	}
	
	/// <summary>
	/// Picks the locale of the system's language, or the first one when there is none for it.
	/// </summary>
	private void updateSystemLocale ()
	{
		string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
		m_currentLocaleId = m_localesList[0].Id;
		foreach (Locale locale in m_localesList)
		{
			if (locale.Id == language)
				m_currentLocaleId = locale.Id;
		}
	}

	/// <summary>
	/// The current locale's text with the given id; a missing text shows as its id.
	/// </summary>
	public static string GetString(string id)
	{
		string text = m_Instance.m_currentLocale.GetString(id);
		return text != null ? text : id;
	}
}
