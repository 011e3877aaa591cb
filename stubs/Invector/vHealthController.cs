// Stand-in for the Invector AI package: a plain health that damage lowers.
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
            }
        }
    }
}
