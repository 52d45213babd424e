/*
 * A collection of owned weapons. AddWeapon creates a partless instance for an id not yet present
 * and marks the save dirty, and does nothing for an id already there.
 */
using System.Xml;
using UnityEngine;


public class WeaponsInstancesCollection : ItemCollection<WeaponInstanceItem>
{
    public WeaponsInstancesCollection(XmlNode node) : base(node) { }

    public void AddWeapon(string weaponID)
    {
        WeaponInstanceItem weapon = Get(weaponID);
        if (weapon == null)
        {
            weapon = new WeaponInstanceItem(weaponID);
            Add(weapon);
            if (SaveManager.Instance != null)
                SaveManager.Instance.SetDirty();
        }
    }
}
