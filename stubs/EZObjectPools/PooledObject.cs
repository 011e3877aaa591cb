// Stand-in for EZ Object Pools: an object that knows the pool it goes back under.
using UnityEngine;

namespace EZObjectPools
{
    public class PooledObject : MonoBehaviour
    {
        public EZObjectPool ParentPool;
    }
}
