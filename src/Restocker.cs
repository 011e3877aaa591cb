/*
 * Refills ammo or health for a living player who stays inside its trigger, playing a sound while
 * this happens. A special object can enlarge its box according to its owner's SkillLevel.
 */
using UnityEngine;

public class Restocker : MonoBehaviour
{
	public enum TypeStock
	{
		Bullet,Health
	}

	public TypeStock TypeOfRestalk;
	public AudioSource Restalked;//expend effect
	BoxCollider m_Collider;
	bool usebool;
	public bool OzelObje;

	public void Start()
	{
		m_Collider = GetComponent<BoxCollider>();
		// Level 3 gives a size of 1.75, and level 4 or higher gives 2, because the second check
		// overwrites the first. Below level 2 the collider keeps its own size.
		if(OzelObje)
		{
			if(transform.root.GetComponent<SkillLevel>().Level>=2)
			{
				m_Collider.size = new Vector3(1.75f, 1.75f, 1.75f);
			}
			if(transform.root.GetComponent<SkillLevel>().Level>=4)
			{
				m_Collider.size = new Vector3(2, 2, 2);
			}
		}
	}
	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject.tag=="Player")
		{
			if(TypeOfRestalk==TypeStock.Bullet)
			{
				
				if(other.GetComponent<Health>()==null)
					return;
				if(!other.GetComponent<Health>().deadoralive)
				{
					other.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().Restock();
					// This is checked after Restock, so the sound starts only while the magazine
					// is still below its maximum.
					if(other.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().megazine<other.GetComponent<WeaponControl>().CurrentGun.GetComponent<WeaponInfo>().maxmegazine)
					{
						if(!Restalked.isPlaying)
						{
							Restalked.Play();
						}
					}
				}
				else
				{
					Restalked.Stop();
				}
				
			}
			else
			{
				
				if(other.GetComponent<Health>()==null)
					return;
				if(!other.GetComponent<Health>().deadoralive)
				{
					// At 100 health or more the sound stops and healing is skipped, so
					// HealthGenerate runs only below that.
					if(other.GetComponent<Health>().health>=100)
					{
						Restalked.Stop();
						return;
					}
					if(!Restalked.isPlaying)
					{
						Restalked.Play();
					}
					other.GetComponent<Health>().HealthGenerate();
				}
				else
				{
					Restalked.Stop();
				}
			}

		}
	}
}
