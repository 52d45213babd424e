/*
 * Cycles the renderer's material through m_shaders on each call, wrapping back to the first shader
 * after the last.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShadersTest : MonoBehaviour
{
    public List<Shader> m_shaders = new List<Shader>();

    private int m_currentShaderID = 0;

    public void SwitchShader() {
        // With a single shader, every call reapplies it at index 0.
        if (m_currentShaderID + 1 >= m_shaders.Count)
        {
            m_currentShaderID = 0;
            this.renderer.material.shader = m_shaders[0];
        }
        else
            this.renderer.material.shader = m_shaders[++m_currentShaderID];
    }
}
