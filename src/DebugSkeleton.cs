using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DebugSkeleton : MonoBehaviour
{
    /// <summary>
    /// Must stay non-empty: an empty array makes the modulo in DrawToChildren divide by zero.
    /// </summary>
    public UnityEngine.Color[] colors= new Color[] {UnityEngine.Color.red};
    
    /// <summary>
    /// Draws a line from trns to each direct child, then recurses, so every descendant is reached;
    /// i is the depth below the root and picks the colour, wrapping with modulo, e.g. three colours
    /// give depth 4 the second colour.
    /// </summary>
    public virtual void DrawToChildren(UnityEngine.Transform trns, int i)
    {
        foreach (UnityEngine.Transform childTrns in ((IEnumerable) trns))
        {
            UnityEngine.Debug.DrawLine(trns.position, (!(null == ((UnityEngine.Transform) childTrns))) ? ((UnityEngine.Transform) childTrns).position : ((UnityEngine.Vector3) new UnityEngine.Vector3()), this.colors[i % this.colors.Length]);
            UnityEngine.Gizmos.color = this.colors[i % this.colors.Length];
            UnityEngine.Gizmos.DrawLine(trns.position, (!(null == ((UnityEngine.Transform) childTrns))) ? ((UnityEngine.Transform) childTrns).position : ((UnityEngine.Vector3) new UnityEngine.Vector3()));
            this.DrawToChildren(childTrns, i + 1);
        }
    }
    
    public virtual void OnDrawGizmos()
    {
        // Depth starts at 0, so the root's lines use the first colour.
        this.DrawToChildren(((UnityEngine.Transform) base.transform), 0);
    }
    
    public virtual void Main()
    {
    }
}
