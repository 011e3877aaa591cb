/*
 * Draws a line from each transform to each of its children, recursing through the whole hierarchy
 * under this object whenever gizmos are drawn, and colors each depth level in turn from the colors
 * array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DebugSkeleton : MonoBehaviour
{
    /// <summary>
    /// Indexed by depth modulo length, so with two colors a depth of 3 uses colors[1].
    /// </summary>
    public Color[] colors= new Color[] {Color.red};
    
    public virtual void DrawToChildren(Transform trns, int i)
    {
        foreach (Transform childTrns in trns)
        {
            Debug.DrawLine(trns.position, childTrns != null ? childTrns.position : new Vector3(), colors[i % colors.Length]);
            Gizmos.color = colors[i % colors.Length];
            Gizmos.DrawLine(trns.position, childTrns != null ? childTrns.position : new Vector3());
            DrawToChildren(childTrns, i + 1);
        }
    }
    
    public virtual void OnDrawGizmos()
    {
        DrawToChildren(transform, 0);
    }
    
    public virtual void Main()
    {
    }
}
