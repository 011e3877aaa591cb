/*
 * Applies blast damage to colliders that enter its trigger. Objects tagged Enemy take 500 local
 * damage through Invector's damage helper. Tagged players with a PhotonView take 100 damage over
 * the network, credited to the owner and team read from the root ObjeID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector;

public class ExplosionDeath : Photon.MonoBehaviour
{
   
    int OwnerID;
    int TeamNo;
    GameObject anaobje;

    

    bool killed = false;
    void Start()
    {
       OwnerID  = transform.root.GetComponent<ObjeID>().OwnerID;
        TeamNo = transform.root.GetComponent<ObjeID>().TeamNo;
    }

    
   


     public void doDamage(Transform sender, GameObject target, int damage)
    {
        vDamage d = new vDamage();
        d.receiver = target.transform;
        d.sender = sender;
        d.damageValue = damage;
       
        vDamageHelper.ApplyDamage(target, d);
    }

    void OnTriggerEnter(Collider other)
    {
        // An OwnerID of 0 is treated as not yet set, so both IDs are read again in case ObjeID was
        // filled after Start.
        if (OwnerID == 0)
        {
            Debug.Log("Owner Yok Ayarlanıyor.");
            OwnerID = transform.root.GetComponent<ObjeID>().OwnerID;
            TeamNo = transform.root.GetComponent<ObjeID>().TeamNo;
        }


        if (other.gameObject.tag == "Enemy" && killed ==false)
        {

            

            doDamage(transform, other.gameObject, 500);

            // Enemy damage stops one second after the first enemy hit, when killed turns true.
            // Enemies that enter before then each take damage.
            StartCoroutine(WaitAndSetKilled(1));

         }

        // Only the master sends the damage, so it lands once whatever the number of clients.
        if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<PhotonView>() && PhotonNetwork.isMasterClient)
        {
            other.gameObject.GetComponent<PhotonView>().RPC("Takedamage2", PhotonTargets.AllBuffered, 100f, OwnerID, TeamNo);
        }
    }

     IEnumerator WaitAndSetKilled(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
          killed = true;
    }
}
