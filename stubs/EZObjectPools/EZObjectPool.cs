// Stand-in for EZ Object Pools: the pool object its pooled effects go back under.
using UnityEngine;

namespace EZObjectPools
{
    public class EZObjectPool : MonoBehaviour
    {
    }
}
