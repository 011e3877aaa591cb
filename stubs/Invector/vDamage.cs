// Stand-in for the Invector AI package: one hit's damage.
using UnityEngine;

namespace Invector
{
    public class vDamage
    {
        public int damageValue;
        public Transform sender;
        public Transform receiver;
        public Vector3 hitPosition;
        public int reaction_id;

        public vDamage()
        {
        }

        public vDamage(int value)
        {
            damageValue = value;
        }
    }
}
