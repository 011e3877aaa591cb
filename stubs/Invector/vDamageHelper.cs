// Stand-in for the Invector AI package: hands a hit to the receiver's health.
using UnityEngine;

namespace Invector
{
    public static class vDamageHelper
    {
        public static void ApplyDamage(GameObject receiver, vDamage damage)
        {
            vHealthController health = receiver.GetComponentInParent<vHealthController>();
            if (health != null)
                health.TakeDamage(damage);
        }
    }
}
