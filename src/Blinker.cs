/*
 * Toggles the renderer off and back on up to three times, waiting m_blinkTime before each change.
 */
using System.Collections;

using UnityEngine;

public class Blinker : MonoBehaviour {
	
	public float m_blinkTime = 0.5f;
	
	// Use this for initialization
	private void Start () {
		StartCoroutine(blinkAndDie());
	}
	
	private IEnumerator blinkAndDie() {
		for (int i = 0; i < 3; ++i) {
			yield return new WaitForSeconds(m_blinkTime);
			
			// If something else has hidden the renderer, that cycle is skipped and the renderer
			// stays hidden.
			if(transform.renderer.enabled == false)
				continue;
			transform.renderer.enabled = false;
			
			yield return new WaitForSeconds(m_blinkTime);
			transform.renderer.enabled = true;
		}
	}
}
