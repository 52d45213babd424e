/*
 * A strike position marker. It holds its scheduled explosion time as an absolute Time.time value
 * and a random key that FakeStrike sorts by to shuffle the points.
 */
using UnityEngine;

public class FakeStrikePoint : MonoBehaviour
{
	private float m_explosionTime;
	private int m_shuffleNumber;

	public void SetExplosionTime (float time)
	{
		m_explosionTime = time;
	}

	public float ExplosionTime {
		get { return m_explosionTime; }
	}

	public int ShuffleNumber {
		get { return m_shuffleNumber; }
		set { m_shuffleNumber = value; }
	}
}
