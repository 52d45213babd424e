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
	}
	
	private void Start()
	{
	}

	/// <summary>
	/// Unity calls OnPreCull and OnPostRender only on scripts attached to a camera.
	/// </summary>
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
	}

	private void LateUpdate()
	{
	}
}
