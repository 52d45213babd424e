/*
 * Forwards each Scaleform command it receives to the attached movie's Call and keeps the last
 * result.
 */
using UnityEngine;

[RequireComponent(typeof(ScaleformMovie))]
public class Scaleform_Test_Script : MonoBehaviour 
{
	private ScaleformMovie m_movie;
	
	private object m_scaleformResult;
	
	private void Awake()
	{
		m_movie = GetComponent<ScaleformMovie>();
	}
	
	private void OnScaleformCommand(string command, string args)
	{
		m_scaleformResult = m_movie.Call(command, args);
	}
}
