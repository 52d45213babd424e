using UnityEngine;

/// <summary>
/// Collection of IAP items plus their product ID strings.
/// </summary>
public class IAPCollection : ItemCollection<IAPItem> {
    string[] m_productIDs;
}
