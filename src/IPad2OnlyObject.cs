/*
 * On iPad 2 devices this object is scaled to zero; on other devices it is left untouched.
 */
using UnityEngine;

public class IPad2OnlyObject : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        if (!QualitySetter.IsIPad2Device())
            return;

        transform.localScale = new Vector3(0, 0, 0);
    }
}
