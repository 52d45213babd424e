/*
 * Shows short-lived copies of a flare prefab, loaded in Start, at given positions. ShowLaserFlare
 * is static and reaches the list through the instance that Awake records. Update counts each entry
 * down by frame time, fades it near the end, and destroys it at zero. HideLaserFlare removes one
 * entry early, matched by the flare's instance id.
 */
using UnityEngine;
using System.Collections.Generic;

public class LaserFlareManager : MonoBehaviour 
{
	GameObject m_laserFlareSample;

	class LaserFlare
	{
		public GameObject flare;
		public float duration;
	}

	List<LaserFlare> laserFlareList = new List<LaserFlare>();

	float m_worldUnitsPerPixel;

	static LaserFlareManager m_instance;

	void Awake()
	{
		m_instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		m_worldUnitsPerPixel = 10f / 1136;

		m_laserFlareSample = Resources.Load(PathManager.DoPathConversion("Art/Prefabs/PowerUps/LaserFlare_Prefab")) as GameObject;

	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The loop walks backwards so that RemoveAt does not shift an entry that has not been
		// visited yet.
		for (int i = laserFlareList.Count - 1; i >= 0; i--)
		{
			LaserFlare lf = laserFlareList[i];

			if (lf.duration <= 0f)
			{
				Destroy(lf.flare);
				lf.flare = null;
				laserFlareList.RemoveAt(i);
			}
			else
			{
				if (lf.duration <= 0.5f)
				{
					SpriteRenderer spr = lf.flare.GetComponent<SpriteRenderer>();

					Color c = spr.color;
					// Alpha is twice the time left, so 0.5 s gives 1 and 0.25 s gives 0.5.
					c.a = lf.duration * 2f;

					spr.color = c;
				}

				lf.duration -= Time.deltaTime;
			}

		}

	
	}

	public static void ShowLaserFlare(Vector3 position, float duration)
	{
		if (m_instance == null)
			return;
		LaserFlare lf = new LaserFlare();
		lf.flare = (GameObject)Instantiate(m_instance.m_laserFlareSample);
		lf.flare.transform.position = position;
		lf.duration = duration;
		m_instance.laserFlareList.Add(lf);
	}

	public void HideLaserFlare(int id)
	{

		for (int i = laserFlareList.Count - 1; i >= 0; i--)
		{
			LaserFlare lf = laserFlareList[i];

			// The id is compared with the flare GameObject's instance id, and the loop stops at
			// the first match.
			if (lf.flare.GetInstanceID() == id)
			{
				Destroy(lf.flare);
				lf.flare = null;
				laserFlareList.RemoveAt(i);
				break;
			}

		}
	}
}
