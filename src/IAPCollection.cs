/*
 * An IAP item collection that copies each item's Product id into an array, in item order, when it
 * is constructed.
 */
using System.Xml;
using UnityEngine;

public class IAPCollection : ItemCollection<IAPItem> {
    string[] m_productIDs;

    public IAPCollection(XmlNode node) : base(node) {
        m_productIDs = new string[Items.Count];
        for (int i = 0; i < Items.Count; i++)
            m_productIDs[i] = Items[i].Product;
    }

    public string[] ProductIDs { get { return m_productIDs; } }
}
