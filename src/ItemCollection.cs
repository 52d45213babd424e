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
		
	private void Parse(XmlNode xml)
	{
	}
		
	public void Save(XmlNode xml)
	{
	}
}
