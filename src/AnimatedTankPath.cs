/*
 * Plays arrive and leave animations on a tank dummy that is hidden on Start. Awake finds the body
 * and turret children by name. Each start call shows the dummy, resets those children's local
 * positions and plays its clip at speed 0.08. For arrival the body starts offset 48.9 along local
 * Z. The coroutines only wait out the clip's real duration.
 */
using System.Collections;
using UnityEngine;

public class AnimatedTankPath : BasePath
{
    public GameObject m_animatedDummy;

    private Transform m_animatedBodyTransform;
    private Transform m_animatedArmorTransform;


    private void Awake()
    {
        // Both names must exist as direct children of the dummy, because the start methods set
        // positions on these transforms without checks.
        m_animatedBodyTransform = m_animatedDummy.transform.FindChild("FX_BaseTank_Body_01");
        m_animatedArmorTransform = m_animatedDummy.transform.FindChild("FX_BaseTank_Turret_01");
    }

    private void Start()
    {
        m_animatedDummy.SetActive(false);
    }

    public void StartArriveAnimation()
    {

        m_animatedDummy.SetActive(true);
        m_animatedBodyTransform.localPosition = new Vector3(0.0f, 0.0f, 48.9f);
        m_animatedArmorTransform.localPosition = Vector3.zero;
        
        m_animatedDummy.animation.Play("Animation_arrive");
        m_animatedDummy.animation["Animation_arrive"].speed = 0.08f;

        StartCoroutine(ArriveAnimation());
    }

    public void StartLeaveAnimation()
    {
        m_animatedDummy.SetActive(true);
        m_animatedBodyTransform.localPosition = Vector3.zero;
        m_animatedArmorTransform.localPosition = Vector3.zero;

        m_animatedDummy.animation.Play("Animation_leave");
        m_animatedDummy.animation["Animation_leave"].speed = 0.08f;

        StartCoroutine(LeaveAnimation());
    }


    private IEnumerator ArriveAnimation()
    {
        // The real duration is the clip length divided by the speed set just before; for example,
        // a 4 s clip at 0.08 runs 50 s.
        float time = m_animatedDummy.animation["Animation_arrive"].length / m_animatedDummy.animation["Animation_arrive"].speed;
        while (time > 0.0f)
        {
            time -= Time.deltaTime;
            yield return null;
        }
    }

    private IEnumerator LeaveAnimation()
    {
        float time = m_animatedDummy.animation["Animation_leave"].length / m_animatedDummy.animation["Animation_leave"].speed;
        while (time > 0.0f)
        {
            time -= Time.deltaTime;
            yield return null;
        }
    }
}
