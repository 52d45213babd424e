using System.Collections.Generic;
using System.Xml;
using System.Runtime.CompilerServices;

/// <summary>
/// T must have a public parameterless constructor, so every item type stored here needs one.
/// </summary>
public class ItemCollection<T> : ISaveableCollection where T : Item, new()
{
	/// <summary>
	/// Readonly, so the same list instance lives as long as the collection.
	/// </summary>
	private readonly List<T> m_items;
	
	/// <summary>
	/// Save writes its items under the element name they were read from.
	/// </summary>
	private string m_itemNodeName = "item";
	
	public ItemCollection()
	{
		m_items = new List<T>();
	}
	
	/// <summary>
	/// Chains to the parameterless constructor so the item list exists before Parse runs.
	/// </summary>
	public ItemCollection(XmlNode xml) : this()
	{
		Parse(xml);
	}
	
	public List<T> Items { get { return m_items; } }
		
	private void Parse(XmlNode xml)
	{
		foreach (XmlNode child in xml.ChildNodes)
		{
			if (child.NodeType != XmlNodeType.Element)
				continue;
			T item = new T();
			item.FromNode(child);
			m_items.Add(item);
			m_itemNodeName = child.Name;
		}
	}
		
	public void Save(XmlNode xml)
	{
		XmlDocument doc = xml as XmlDocument ?? xml.OwnerDocument;
		foreach (T item in m_items)
		{
			XmlNode child = doc.CreateElement(m_itemNodeName);
			item.ToNode(child);
			xml.AppendChild(child);
		}
	}
	
	/// <summary>
	/// The item with the given id, or null when there is none.
	/// </summary>
	public T Get(string id)
	{
		foreach (T item in m_items)
		{
			if (item.Id == id)
				return item;
		}
		return null;
	}
	
	public void Add(T item)
	{
		m_items.Add(item);
	}
}
