/*
 * Deactivates a pooled object and moves it back under its pool once more than DisableTime seconds
 * have passed. The timer restarts on each enable.
 */
using UnityEngine;

namespace EZObjectPools
{
	[AddComponentMenu("EZ Object Pools/Pooled Objects/Timed Disable")]
	public class TimedDisable : PooledObject
	{
		float timer;

		public float DisableTime;

		void OnEnable()
		{
			timer = 0;
		}
		// Update is called once per frame
		void Update()
		{
			timer +=  Time.deltaTime;
			if (timer > DisableTime)
			{
				transform.parent = ParentPool.transform;
				gameObject.SetActive(false);
			}
		}
	}
}
