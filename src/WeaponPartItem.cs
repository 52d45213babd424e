using UnityEngine;


/// <summary>
/// Weapon part data: asset file and part type.
/// </summary>
public class WeaponPartItem : Item
{
    private string m_assetFilename;
    private WeaponsHelper.EPartType m_type;
}
