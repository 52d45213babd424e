/*
 * When its UIButton is tapped, calls the method named m_invokeMethod on m_scriptToInvoke through
 * reflection.
 */
using UnityEngine;
using System.Reflection;

public class UIButtonDelegate : MonoBehaviour
{
    public MonoBehaviour m_scriptToInvoke = null;
    public string m_invokeMethod = "";
    public string m_invokeDebugMethod = "";
    private object[] m_params = null;

    private MethodInfo m_methodInfo = null;

    void Start()
    {
        m_params = new object[2];
        // GetMethod without binding flags finds only public methods and returns null when none has
        // that name.
        m_methodInfo = m_scriptToInvoke.GetType().GetMethod(m_invokeMethod);
        GetComponent<UIButton>().AddInputDelegate(inputDelegate);
    }

    private void inputDelegate(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // A method with no parameters gets no arguments; any other method gets the two-element
            // array of nulls, so it must take exactly two parameters.
            m_methodInfo.Invoke(m_scriptToInvoke, m_methodInfo.GetParameters().Length == 0 ? null : m_params);
        }
    }

    void Update()
    {     
    }
}
