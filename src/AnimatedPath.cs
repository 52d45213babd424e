/*
 * Drives an animated dummy that stands in for a helicopter with three clips: a looping "ani" path
 * animation, a death sequence that tilts and later explodes, and a fly-away. Every clip plays at
 * speed 0.08. Start caches the dummy's original parent so StartAnimation can reattach it, and the
 * death and fly-away calls detach it into world space at the given object's pose. Clearing
 * m_playLoopAnimation ends the loop coroutine on its next frame.
 */
using System.Collections;
using UnityEngine;

public class AnimatedPath : BasePath
{
    public GameObject m_animatedDummy;

    private Animation m_animation;

    private Transform m_dummyTransform;
    private Transform m_parentDummyTransform;
    private Transform m_destroyedObjectTransform;

    private bool m_playLoopAnimation;

    private void Start()
    {
        m_animation = m_animatedDummy.animation;

        m_destroyedObjectTransform = null;

        m_dummyTransform = m_animatedDummy.transform;
        // Kept so StartAnimation can put the dummy back under its path after a death or fly-away
        // has detached it.
        m_parentDummyTransform = m_dummyTransform.parent;
    }

    public void StartAnimation()
    {
        m_playLoopAnimation = true;

        m_dummyTransform.parent = m_parentDummyTransform;
        m_dummyTransform.localPosition = Vector3.zero;
        m_dummyTransform.localRotation = Quaternion.identity;
        m_animation.Play("ani");
        m_animation["ani"].speed = 0.08f;

        StartCoroutine(PlayAnimation());
    }

    public void StartDeathAnimation(GameObject destroyedObject, GameObject explosionObject)
    {
        m_playLoopAnimation = false;
        m_destroyedObjectTransform = destroyedObject.transform;
        m_dummyTransform.position = m_destroyedObjectTransform.position;
        m_dummyTransform.rotation = m_destroyedObjectTransform.rotation;

        // Unparented so the dummy stops following the path hierarchy while it plays at the
        // object's last pose.
        m_dummyTransform.parent = null;
        m_animatedDummy.SetActive(true);

        m_animation.Play("heli_death");
        m_animation["heli_death"].speed = 0.08f;

        GoTweenConfig tweenConfig = new GoTweenConfig();   
        GoTween rotTween = new GoTween(m_dummyTransform, 3.0f, tweenConfig.eulerAngles(new Vector3(55.0f, 0.0f, 30.0f)), false);
        Go.addTween(rotTween);

        StartCoroutine(HelicopterDeathAnimation(explosionObject));
    }

    public void StartFlyAwayAnimation(GameObject helicopter)
    {
        m_playLoopAnimation = false;
        m_destroyedObjectTransform = helicopter.transform;
        m_dummyTransform.position = helicopter.transform.position;
        m_dummyTransform.rotation = helicopter.transform.rotation;

        m_dummyTransform.parent = null;
        m_animatedDummy.SetActive(true);

        m_animation.Play("heli_fly_away");
        m_animation["heli_fly_away"].speed = 0.08f;
    }

    private IEnumerator HelicopterDeathAnimation(GameObject explosionObject)
    {
        float time = 5.0f;
        // Waits up to 5 seconds, or less if the dummy is deactivated elsewhere, then shows the
        // explosion and hides the dummy.
        while (time > 0.0f && m_animatedDummy.activeSelf)
        {      
            time -= Time.deltaTime;
            yield return null;
        }

        explosionObject.SetActive(true);
        m_animatedDummy.SetActive(false);
    }

    private IEnumerator PlayAnimation()
    {
        // At speed 0.08 the clip really lasts length / 0.08, and the loop restarts it after 34% of
        // that; for example, a 2 s clip lasts 25 s and restarts every 8.5 s.
        float time = m_animation["ani"].length / 0.08f * 0.34f;
        while (m_playLoopAnimation)
        {
            time -= Time.deltaTime;
            if (time < 0.0f)
            {
                if (m_playLoopAnimation)
                {
                    m_animation.Play("ani");

                    time = m_animation["ani"].length / 0.08f * 0.34f;
                }
                else
                {
                    if(m_animation.name == "heli_death")
                        m_animatedDummy.SetActive(false);
                }
            }

            yield return null;
        }
    }

}
