/*
 * A usable button that, once used, heals the player gradually at percent_per_second toward a
 * target health, keeping its button group locked until the target is reached.
 */
using UnityEngine;


public class MedikitScript : UseableButton
{
    public float cures_health_percent;
    public float percent_per_second;

    private bool m_working;
    private int m_delta;
    private float m_target_health;

    public override void UseItem()
    {
        if (m_working)
            return;
        base.UseItem();
        m_working = true;
        SetGroupAvailable(false);
        PlayerModelBehaviour player = (PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour));
        // The target is capped at full health; for example, 60% health with cures_health_percent
        // 25 targets 0.85.
        m_target_health = Mathf.Min(1f, player.HealthRatio + cures_health_percent / 100f);
    }

    public override void Update()
    {
        base.Update();
        if (!m_working)
            return;
        PlayerModelBehaviour player = (PlayerModelBehaviour)FindObjectOfType(typeof(PlayerModelBehaviour));
        // The 0.001 margin ends healing once health is within a tenth of a percent of the target.
        if (player.HealthRatio < m_target_health - 0.001f)
        {
            // Each frame's amount is capped at the remaining gap to the target.
            player.Heal(Mathf.Min(percent_per_second * Time.deltaTime / 100f, m_target_health - player.HealthRatio));
            return;
        }
        m_working = false;
        SetGroupAvailable(true);
        Debug.Log("Medikit: health " + (player.HealthRatio * 100f).ToString("0") + "%");
    }
}
