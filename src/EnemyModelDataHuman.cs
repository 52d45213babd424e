using UnityEngine;

/// <summary>
/// Human model asset holding the skeleton, hittable body parts, weapon and animation sets.
/// </summary>
public class EnemyModelDataHuman : EnemyModelData
{
    // Тип скелета человека. Потом из него будут получены все кости, к которым требуется обращение.
    public GameObject m_skeleton;

    // Тут лежат части тела, которые можно как-то задевать.
    // К ним будут отсылать определение попадания и повреждений.
    public GameObject[] m_bodyParts;

    // Ссылка на 3D модель оружия, которое переносится в дефолтное состояние.
    public GameObject m_weapon;

    #region Animations


    /// <summary>
    /// Each state takes an array of clips, so one of several variants can be used.
    /// </summary>
    public AnimationClip[] m_idle;
    public AnimationClip[] m_walk;
    public AnimationClip[] m_run;
    public AnimationClip[] m_shoot;
    public AnimationClip[] m_throw;
    public AnimationClip[] m_reload;
    public AnimationClip[] m_wound;

    public AnimationClip[] m_death;
    public AnimationClip[] m_deathExplosion;
    public AnimationClip[] m_deathShotgun;

    public AnimationClip[] m_coverCenterEnter;
    public AnimationClip[] m_coverCenterIdle;
    public AnimationClip[] m_coverCenterReload;
    public AnimationClip[] m_coverCenterExit;

    public AnimationClip[] m_coverLeftEnter;
    public AnimationClip[] m_coverLeftIdle;
    public AnimationClip[] m_coverLeftReload;
    public AnimationClip[] m_coverLeftExit;

    public AnimationClip[] m_coverRightEnter;
    public AnimationClip[] m_coverRightIdle;
    public AnimationClip[] m_coverRightReload;
    public AnimationClip[] m_coverRightExit;


    #endregion


    /// <summary>
    /// Base run speed of the model.
    /// </summary>
    public float m_defaultRunSpeed = 1;


    protected override void DrawInspectorGUI()
    {
    }
}
