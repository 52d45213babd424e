/*
 * Shows the health bar of the enemy under the screen centre, and hides it once aim has left it for
 * a short time. Each frame a ray from the camera through the screen centre is tested against the
 * enemies layer only. A hit on an object with EnemyBehaviourHuman, BossBehaviour or HealthBarGUI
 * does three things: it shows that bar, restarts the show timer, and switches the tracked
 * collider, hiding the previously tracked bar. When the timer expires, or the tracked object
 * becomes inactive, the tracked bar is hidden.
 */
using UnityEngine;

public class EnemiesHealthBars : MonoBehaviour {

    public float m_healthBarShowDuration = 0.25f;
    private int m_layerMask = 0;
    private int m_enemyLayer = 0;
    private RaycastHit m_hitInfo = new RaycastHit();

    private Collider m_enemyCollider = null;

    private float m_showTimeLeft = 0f;

    void Start () {
        // Single-layer mask: layer index n becomes the bit 1 << n, so the ray only sees enemies.
        m_layerMask = 1 << LayerMask.NameToLayer(Environment.LayerEnemies);
    }
	
	// Update is called once per frame
	void Update () {
        m_showTimeLeft -= Time.deltaTime;

        // The tracked collider stays set after hiding, so Hide is called again each frame until
        // another enemy is aimed at.
        if ((m_showTimeLeft < 0f) || ((m_enemyCollider != null) && (m_enemyCollider.gameObject.activeInHierarchy == false)))
        {
            EnemyBehaviourHuman enemyBehaviour = null;
            BossBehaviour bossBehaviour = null;
            HealthBarGUI healthBar = null;

            if ((m_enemyCollider != null) && (m_enemyCollider.enabled))
            {
                enemyBehaviour = m_enemyCollider.gameObject.GetComponent<EnemyBehaviourHuman>();
                bossBehaviour = m_enemyCollider.gameObject.GetComponent<BossBehaviour>();
                healthBar = m_enemyCollider.gameObject.GetComponent<HealthBarGUI>();
            }

            if ((enemyBehaviour != null) || (bossBehaviour != null) || (healthBar != null))
            {
                if (healthBar != null)
                {
                    healthBar.Hide();
                }
            }
        }

        // Ray through the centre pixel of the screen, tested up to 500 units away.
        Ray ray = WelsatraCharacterCamera.Instance.Camera.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));

        if (Physics.Raycast(ray, out m_hitInfo, 500, m_layerMask))
        {
            EnemyBehaviourHuman enemyBehaviour = m_hitInfo.transform.gameObject.GetComponent<EnemyBehaviourHuman>();
            BossBehaviour bossBehaviour = m_hitInfo.transform.gameObject.GetComponent<BossBehaviour>();
            HealthBarGUI healthBar = m_hitInfo.transform.gameObject.GetComponent<HealthBarGUI>();
            if ((enemyBehaviour != null) || (bossBehaviour != null) || (healthBar != null))
            {
                if (healthBar != null)
                {
                    healthBar.Show();
                }
                m_showTimeLeft = m_healthBarShowDuration;
                if (m_enemyCollider != m_hitInfo.collider)
                {
                    if ((m_enemyCollider != null) && (m_enemyCollider.enabled))
                    {
                        HealthBarGUI previousHealthBar = m_enemyCollider.gameObject.GetComponent<HealthBarGUI>();
                        if (previousHealthBar != null)
                            previousHealthBar.Hide();
                    }
                    m_enemyCollider = m_hitInfo.collider;
                }
            }
        }
    }
}
