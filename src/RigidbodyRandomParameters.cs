using UnityEngine;

public class RigidbodyRandomParameters : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	
		GetComponent<Rigidbody>().angularVelocity = new Vector3(Random.Range(-10f, 10f), Random.Range(-10f, 10f), Random.Range(-10f, 10f));
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
