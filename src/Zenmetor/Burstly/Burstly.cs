using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zenmetor.Burstly
{
	/// <summary>
	/// Which of the app's native ad identities a stored value belongs to.
	/// </summary>
	public enum BurstlyNativeIdentifier
	{
		PRODUCTION_NATIVE_IDENTIFIER,
	}

	/// <summary>
	/// A count of consecutive days; the date it was counted on is not kept.
	/// </summary>
	public class BurstlyConsequentialDays
	{
		public int Days;

		public BurstlyConsequentialDays(int days, DateTime date)
		{
			Days = days;
		}
	}

	/// <summary>
	/// The ad integration's component on the "ZenmetorAdIntegration" object. SetInstance makes a
	/// component the one that Instance returns; it keeps the true time and the dates saved per
	/// identifier in PlayerPrefs.
	/// </summary>
	public class Burstly : MonoBehaviour
	{
		private static Burstly m_instance;

		private DateTime m_trueTime = DateTime.MinValue;
		private float m_trueTimeReceivedAt;
		private Dictionary<BurstlyNativeIdentifier, BurstlyConsequentialDays> m_initialDays = new Dictionary<BurstlyNativeIdentifier, BurstlyConsequentialDays>();

		public static Burstly Instance
		{
			get { return m_instance; }
		}

		public static void SetInstance(Burstly burstly)
		{
			m_instance = burstly;
		}

		/// <summary>
		/// DateTime.MinValue until On_Inited has given a true time; then that time moved on by the
		/// seconds since.
		/// </summary>
		public DateTime TrueTime()
		{
			if (m_trueTime == DateTime.MinValue)
				return DateTime.MinValue;
			return m_trueTime.AddSeconds(Time.realtimeSinceStartup - m_trueTimeReceivedAt);
		}

		public void On_Inited(DateTime trueTime)
		{
			m_trueTime = trueTime;
			m_trueTimeReceivedAt = Time.realtimeSinceStartup;
		}

		public DateTime GetLastSaveDate(BurstlyNativeIdentifier id)
		{
			string stored = PlayerPrefs.GetString("Burstly.LastSaveDate." + id, "");
			if (stored == "")
				return DateTime.MinValue;
			return DateTime.FromBinary(long.Parse(stored));
		}

		public void SetLastSaveDate(BurstlyNativeIdentifier id, DateTime date)
		{
			PlayerPrefs.SetString("Burstly.LastSaveDate." + id, date.ToBinary().ToString());
			PlayerPrefs.Save();
		}

		public static int ConsequentialDays(BurstlyNativeIdentifier id)
		{
			return PlayerPrefs.GetInt("Burstly.ConsequentialDays." + id, 0);
		}

		public void SetInitialConsequentialDays(BurstlyNativeIdentifier id, BurstlyConsequentialDays days)
		{
			m_initialDays[id] = days;
		}

		public void SaveInitialConsequentialDays()
		{
			foreach (KeyValuePair<BurstlyNativeIdentifier, BurstlyConsequentialDays> pair in m_initialDays)
			{
				PlayerPrefs.SetInt("Burstly.ConsequentialDays." + pair.Key, pair.Value.Days);
			}
			PlayerPrefs.Save();
		}
	}
}
