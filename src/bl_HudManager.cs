using UnityEngine;

/// <summary>
/// Knows the local player, whose team decides which deployed items show a marker.
/// </summary>
public class bl_HudManager : MonoBehaviour
{
    public Transform LocalPlayer;
}
