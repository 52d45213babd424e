using UnityEngine;


/// <summary>
/// Medkit button item. It overrides both UseItem and the per-frame Update.
/// </summary>
public class MedikitScript : UseableButton
{
    public float cures_health_percent;
    public float percent_per_second;

    private bool m_working;
    private int m_delta;
    private float m_target_health;

    public override void UseItem()
    {
    }

    public override void Update()
    {
    }
}
