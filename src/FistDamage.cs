/*
 * Deals melee damage when the fist trigger touches a collider carrying a Hitmark, skipping hits on
 * the attacker's own Health. In networked mode, only the owning client spawns the blood effect and
 * sends the damage and reaction RPCs, while the hit sound plays wherever the trigger fires.
 * Otherwise the effect, sound and damage are all applied locally.
 */
using UnityEngine;

public class FistDamage : MonoBehaviour
{
    public Health plyahealth;
    public AudioClip SFXHit;
    public float damage;
    public GameObject bloodfx;
    public bool photonFist;
    // Start is called before the first frame update
    void Start()
    {
        
    }

  

    void OnTriggerEnter( Collider other)
    {
        if (other.GetComponent<Hitmark>() && other.GetComponent<Hitmark>().HealthScript.gameObject != plyahealth.gameObject)
        {
           if (photonFist)
            {
                if (plyahealth.gameObject.GetComponent<PhotonView>().isMine)
                {
                    PhotonNetwork.Instantiate(bloodfx.name, this.transform.position, this.transform.rotation, 0);
                }
                AudioSource.PlayClipAtPoint(SFXHit, transform.position, 1f);
                if (other.GetComponent<Hitmark>().HealthScript.alive == true && plyahealth.gameObject.GetComponent<PhotonView>().isMine)
                {
                    // The sent damage is the base value plus the Hitmark's DamageMultiplier, e.g.
                    // 20 + 5 = 25. The attacker's view ID is sent with it.
                    other.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage + other.GetComponent<Hitmark>().DamageMultiplier, plyahealth.gameObject.GetComponent<PhotonView>().viewID);

                    other.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>().RPC("TakedamageReact", PhotonTargets.AllBuffered);

                }
            }
            else
            {
                
           

                Instantiate(bloodfx, this.transform.position, this.transform.rotation);
                AudioSource.PlayClipAtPoint(SFXHit, transform.position, 1f);
                if (other.GetComponent<Hitmark>().HealthScript.alive == true )
                {
                    // Offline hits pass the plain damage with 0 as the second argument; the
                    // Hitmark's DamageMultiplier is not added here.
                    other.GetComponent<Hitmark>().HealthScript.Takedamage(damage ,0);
                    other.GetComponent<Hitmark>().HealthScript.TakedamageReact();
                    
                }
            }

        }
    }
}
