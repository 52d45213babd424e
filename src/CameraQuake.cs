/*
 * Each quake() call plays the next animation, named prefix plus index, on every listed Animation.
 * Indices cycle modulo m_animationsCount, so the first call plays index 1.
 */
using UnityEngine;

public class CameraQuake : MonoBehaviour
{
	public static CameraQuake Instance;
	public Animation[] m_lightDamageAnimations;
	public string m_animationPrefix;
	public int m_animationsCount;

	private int m_curAnim;
	
	private void Awake()
	{
		Instance = this;
	}
	
	private void Start()
	{
	}

	private void OnPreCull()
	{
	}

	private void OnPostRender()
	{
	}
	

	private void Update()
	{
	}

	public void quake()
	{
		m_curAnim = (m_curAnim + 1) % m_animationsCount;
		foreach (Animation animation in m_lightDamageAnimations)
			animation.Play(m_animationPrefix + m_curAnim);
	}

	private void LateUpdate()
	{
	}
}
