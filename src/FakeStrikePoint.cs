using UnityEngine;

public class FakeStrikePoint : MonoBehaviour
{
	private float m_explosionTime;
	private int m_shuffleNumber;

	public void SetExplosionTime (float time)
	{
	}

	public int ShuffleNumber {
		set { }
	}
}
