using UnityEngine;

/// <summary>
/// On deployed medkits and ammo boxes: shows Marker only to the local player of the owning team.
/// </summary>
public class bl_Hud : MonoBehaviour
{
    public int Takım;
    public bool KontrolEd2;
    public GameObject Marker;

    private bl_HudManager hudManager;

    void Update()
    {
        if (hudManager == null)
        {
            hudManager = FindObjectOfType<bl_HudManager>();
        }
        bool show = KontrolEd2 && hudManager != null && hudManager.LocalPlayer != null
            && hudManager.LocalPlayer.GetComponent<PlayerInfo>().TeamNo == Takım;
        if (Marker.activeSelf != show)
        {
            Marker.SetActive(show);
        }
    }
}
