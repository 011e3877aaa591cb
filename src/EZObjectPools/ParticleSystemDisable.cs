/*
 * Sends a pooled particle effect back to its pool once its particle system has stopped. The check
 * runs every frame.
 */
using UnityEngine;

namespace EZObjectPools
{
	[AddComponentMenu("EZ Object Pool/Pooled Objects/Particle System Disable")]
	public class ParticleSystemDisable : PooledObject
	{
		const string MSG_ENABLE = "ParticleSystemDisable {0} could not find any particle systems!";
		
		public ParticleSystem Particles;
		
		void Awake()
		{
			if(Particles == null)
			{
				Particles = GetComponentInChildren<ParticleSystem>();
			}
		}
		
		void OnEnable()
		{
			if(Particles == null)
			{
				Debug.LogError(string.Format(MSG_ENABLE, gameObject.name));
			}
		}
		
		// Update is called once per frame
		void Update()
		{

			if(!Particles.IsAlive())
			{
				// IsAlive also counts child particle systems, so the object returns under its pool
				// only after all of them have finished.
				transform.parent = ParentPool.transform;
				gameObject.SetActive(false);
			}
		}
	}
}
