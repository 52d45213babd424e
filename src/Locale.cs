using System.Collections;
using System.Xml;

public class Locale
{public Locale(XmlNode node)
	{
	}

	private string m_localeId;
	private Hashtable m_strings;
}
