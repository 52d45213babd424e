// Stand-in for the EZ GUI plug-in (Above and Beyond Software): the HUD's buttons and sprite texts.
// Compiled into the game assembly, since it uses the game's POINTER_INFO. Nothing is drawn; the
// host taps a button through UIButton.Tap.
using System.Collections.Generic;
using UnityEngine;

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

/// <summary>
/// Base of EZ GUI's sprites.
/// </summary>
public abstract class SpriteRoot : MonoBehaviour
{
}

public class CSpriteFrame
{
}

public class EZTransitionList
{
}

public class SpriteText : MonoBehaviour
{
	public string Text;
	public Color color = Color.white;
}

public class UIButton : MonoBehaviour
{
	private readonly List<EZInputDelegate> m_inputDelegates = new List<EZInputDelegate>();
	private bool m_controlIsEnabled = true;

	/// <summary>
	/// A disabled control ignores taps.
	/// </summary>
	public bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set { m_controlIsEnabled = value; }
	}

	public void AddInputDelegate(EZInputDelegate del)
	{
		m_inputDelegates.Add(del);
	}

	/// <summary>
	/// The player taps the button: each input delegate gets a POINTER_INFO with evt TAP, unless
	/// the control is disabled or its object inactive.
	/// </summary>
	public void Tap()
	{
		if (!m_controlIsEnabled || !gameObject.activeInHierarchy)
			return;
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
		foreach (EZInputDelegate del in m_inputDelegates.ToArray())
			del(ref ptr);
	}
}
