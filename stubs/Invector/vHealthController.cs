// Stand-in for the Invector AI package: a plain health that damage lowers; its death credits the
// attacker and hands the corpse to CustomDestroy.
using UnityEngine;

namespace Invector
{
    public class vHealthController : MonoBehaviour
    {
        public float currentHealth = 100;
        public GameObject Attacker;
        public bool isDead;

        public virtual void TakeDamage(vDamage damage)
        {
            if (isDead)
                return;
            currentHealth = Mathf.Max(0f, currentHealth - damage.damageValue);
            Debug.Log(name + " took " + damage.damageValue + " damage, health " + currentHealth);
            if (currentHealth <= 0)
            {
                isDead = true;
                Debug.Log(name + " is dead");
                // The death hands on to the game: the kill to the attacker, the corpse removed.
                if (Attacker != null)
                    Attacker.GetComponent<PlayerInfo>().ZombieKillGuncelle();
                CustomDestroy corpse = GetComponent<CustomDestroy>();
                if (corpse != null)
                    corpse.ZombiYokEt();
            }
        }
    }
}
