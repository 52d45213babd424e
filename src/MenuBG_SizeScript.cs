/*
 * Once at start, scales this object by the main orthographic camera's view height over 10, so an
 * orthographic size of 5 leaves it unchanged.
 */
using UnityEngine;

public class MenuBG_SizeScript : MonoBehaviour
{

	void Start()
	{
		Vector3 scale = this.transform.localScale;
		scale.x = scale.x * ((UnityEngine.Camera.main.orthographicSize * 2.0f) / 10.0f);
		scale.y = scale.y * ((UnityEngine.Camera.main.orthographicSize * 2.0f) / 10.0f);
		scale.z = scale.z * ((UnityEngine.Camera.main.orthographicSize * 2.0f) / 10.0f);
		this.transform.localScale = scale;
	}
}
