/*
 * Tracks a networked character's health, death, respawn countdown and spawn protection. Update
 * derives alive and the Dead animator flag from health and counts down protection. For the owner
 * it also drives the death screen, announces the death once behind deadoralive, and calls Respawn2
 * on all clients when the timer runs out. Damage arrives through the Takedamage RPCs, which record
 * the attacker that GuncelleLan credits. OnPhotonSerializeView streams the owner's values to other
 * clients.
 */
using UnityEngine;
using UnityEngine.UI;

using CodeStage.AntiCheat.ObscuredTypes;

public class Health : Photon.MonoBehaviour {

    public bool alive;
    public bool canRespawn;
    public bool deadoralive;

    public AudioClip hurtSFX;

    [HideInInspector]
    public GlobalNetworkControl GNC;
    [HideInInspector]
    public MessageDisplayer message;

    public GameObject deathmessage;
    public GameObject DeathScreenUI;

    public Text DeathscreenKiller;
    public GameObject RogueUI;
    public GameObject AgentUI;
    public GameObject SpawnProtect;
    public GameObject Killer;
    GameObject Attacker;

    public WeaponInfo WeaponInfo1;
    public WeaponInfo WeaponInfo2;
    public WeaponInfo WeaponInfo3;
    public WeaponInfo WeaponInfo4;
    public WeaponInfo WeaponInfo5;
    public WeaponInfo WeaponInfo6;

    Animator anim;
    public float health = 100;
    SkillsSystem skillScript;
    public ObscuredFloat health2 = 100;
    public ObscuredFloat health3 = 100;
    public ObscuredFloat health4 = 100;
    public ObscuredFloat health5 = 100;
    public ObscuredFloat health6 = 100;
    public ObscuredFloat health7 = 100;
    float timer = 5;
    float spawnprotect = 3;
    public bool SpawnProtection = true;
    // Use this for initialization
    void Start () {

        if (GetComponent<PhotonView>())
        {
            GNC = FindObjectOfType<GlobalNetworkControl>();

        }
        anim = GetComponent<Animator>();
        message = FindObjectOfType<MessageDisplayer>();
        skillScript = GetComponent<SkillsSystem>();
        timer = 5f;
        // Overrides the field initializer of 3 with 2.5 seconds.
        spawnprotect = 2.5f;
        SpawnProtection = true;
        // The protection marker is hidden on the owner's screen and shown on other clients'
        // copies.
        if (GetComponent<PhotonView>().isMine)
        {
            SpawnProtect.SetActive(false);
        }
        else
        {
            SpawnProtect.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        health2 = health;
        health3 = health;
        health4 = health;
        health5 = health;
        health6 = health;
        health7 = health;
        // Below 1 counts as dead, so 0.5 is dead. From 1 to 101 the character is alive. Above 101
        // the owner disconnects, and alive and Dead are left unchanged.
        if (health < 1)
        {
            alive = false;

            anim.SetBool("Taunt", false);
            anim.SetBool("Dead", true);
        }
        else if (health > 101)
        {
            if (GetComponent<PhotonView>().isMine)
            {
                PhotonNetwork.Disconnect();
            }
                
        }
        else
        {
            alive = true;

            anim.SetBool("Dead", false);

        }
        // Protection counts down only while alive. Once it is off it stays off until Respawn2
        // resets it.
        if (!deadoralive)
        {
            spawnprotect -= Time.deltaTime;
            if (spawnprotect <= 0)
            {

                SpawnProtection = false;
                SpawnProtect.SetActive(false);
            }
        }

        if (GetComponent<PhotonView>().isMine)
        {
            if (deadoralive)
            {
                
            // The cast truncates, so 4.3 shows as 4 and the last second shows 0.
            timer -= Time.deltaTime;
            if (PlayerPrefs.GetString("Language") == "TURKISH")
            {
                GNC.timerText.text = "DOGMANA <color=red>" + ((int)timer) + "</color> SANIYE";

            }
            else
            {
                GNC.timerText.text = "RESPAWN IN <color=red>" + ((int)timer) + "</color> SECONDS";
            }
            // The respawn RPC goes out on each frame that timer is at or below zero. Respawn2 ends
            // this by setting timer back to 5.
            if (timer <= 0)
            {
                GNC.Controls.SetActive(true);
                photonView.RPC("Respawn2", PhotonTargets.All);
            }
        }
            
        }
        

        //GLOBAL OLÜM KODU
        if (GetComponent<PhotonView>() && GetComponent<PhotonView>().isMine) { 
            // The deadoralive guard makes skill removal, kill assignment, the kill-feed message
            // and the death count run once per death. The flag is set only after these steps.
            if (health < 1)
            {
                

                DeathScreenUI.SetActive(true);
                GNC.Controls.SetActive(false);
                GNC.GameUI.SetActive(false);
                if (!deadoralive)
                {
                    gameObject.GetComponent<SkillsSystem>().DestroySkills();
                    if (GetComponent<PlayerInfo>())
                    {
                        GetComponent<PlayerInfo>().photonView.RPC("AssignKill", PhotonTargets.All, GetComponent<PlayerInfo>().TeamNo);
                        GetComponent<PlayerInfo>().photonView.RPC("GuncelleLan", PhotonTargets.All);
                        GetComponent<PlayerInfo>().DeathGuncelle();
                    }
                    // With no Killer the victim's name is sent alone in its own team colour.
                    // Otherwise the killer gets the opposite team's colour; for a TeamNo 0 victim
                    // the killer is blue and the victim red.
                    if (Killer == null) /// intihar
                    {
                        if (GetComponent<PlayerInfo>().TeamNo == 0)  // roguesa
                        {
                            message.photonView.RPC("RPCKilledGonder", PhotonTargets.All, "#FF0000", gameObject.name);
                        }
                        else //agent
                        {
                            message.photonView.RPC("RPCKilledGonder", PhotonTargets.All, "#0093FF", gameObject.name);
                        }
                    }
                    else//// cinayetse
                    if (GetComponent<PlayerInfo>().TeamNo == 0)  // roguesa
                    {
                            message.photonView.RPC("RPCKillGonder", PhotonTargets.All, "#0093FF", Killer.name, "#FF0000", gameObject.name);
                    }
                    else //agent
                    {
                            message.photonView.RPC("RPCKillGonder", PhotonTargets.All, "#FF0000", Killer.name, "#0093FF", gameObject.name);
                    }
                    deadoralive = true;
                    message.deadoralive = true;

                }
                    
            }
            else
                DeathScreenUI.SetActive(false);
            // Runs every frame for the owner, even while alive. It shows the killer's name and
            // team panel, or hides both panels when no killer is recorded.
            if (Killer != null)
            {
                DeathscreenKiller.text = Killer.name;

                if (Killer.GetComponent<PlayerInfo>() != null)
                {
                    if (Killer.GetComponent<PlayerInfo>().TeamNo == 0)
                    {
                        RogueUI.SetActive(true);
                        AgentUI.SetActive(false);
                            
                    }
                    else
                    {
                        RogueUI.SetActive(false);
                        AgentUI.SetActive(true);
                            
                    }
                } else
                {
                    RogueUI.SetActive(false);
                    AgentUI.SetActive(false);
                }

            }
            else
            {
                DeathscreenKiller.text = "KILLED IN ACTION";
                RogueUI.SetActive(false);
                AgentUI.SetActive(false);
            }
        }
    }


    [PunRPC]
    public void Takedamage(float damage, int KillerID)
    {
        // While protected the hit is dropped completely, and no killer is recorded.
        if (SpawnProtection)
            return;

        // Hits without photon pass 0: with no attacker view, the damage lands as it is.
        if (PhotonView.Find(KillerID) == null)
        {
            health = health - damage;
            return;
        }
        Attacker = PhotonView.Find(KillerID).gameObject;
        // Hits from the same team are ignored. Attack adds 5% per AttackLevel, then armor removes
        // 5% per ArmorLevel of the raised amount. Example: 20 damage with AttackLevel 2 gives 22,
        // and ArmorLevel 4 then takes off 4.4, leaving 17.6.
        if (Attacker.GetComponent<PlayerInfo>().TeamNo != GetComponent<PlayerInfo>().TeamNo)
        {

            damage += damage * (Attacker.GetComponent<PlayerInfo>().AttackLevel * 5) / 100;
            damage -= damage * (GetComponent<PlayerInfo>().ArmorLevel * 5) / 100;
                health = health -damage;

            AudioSource.PlayClipAtPoint(hurtSFX, transform.position, 0.7f);

            Killer = Attacker;
            
        }
    }
    [PunRPC]
    public void Takedamage2(float damage, int KillerID, int TeamNo)
    {
        if (SpawnProtection)
            return;


        // A vehicle's explosion has no owner (id 0), so it has no attacker either.
        Attacker = PhotonView.Find(KillerID) ? PhotonView.Find(KillerID).gameObject : null;
        // Uses the team number sent by the caller instead of the attacker's PlayerInfo, and
        // applies the damage with no attack or armor scaling.
        if (TeamNo != GetComponent<PlayerInfo>().TeamNo)
        {


                health = health - damage;

            AudioSource.PlayClipAtPoint(hurtSFX, transform.position, 0.7f);

            Killer = Attacker;

        }
    }

    [PunRPC]
    public void GuncelleLan()
    {


        // A null Attacker is only logged. Otherwise only the client whose player Name property
        // matches the attacker object's name calls KillGuncelle.
        if (Attacker == null)
        {
            Debug.Log("Zombiye Ölüm");
            return;

        }

        if (Attacker.name == (string)PhotonNetwork.player.CustomProperties["Name"])
        {
            Attacker.GetComponent<PlayerInfo>().KillGuncelle();
        }
    }

    [PunRPC]
    public void TakedamageReact()
    {
        // The Hurt trigger plays only while the BZWep parameter is 0.
        if (anim.GetFloat("BZWep") == 0)
            anim.SetTrigger("Hurt");
    }
    [PunRPC]
    void Respawn2()
    {
        // Runs on every client. It restores skills and all six weapon infos, clears the killer,
        // and resets health, timer and spawn protection to their start values.
        skillScript.YetenekGetir();
        WeaponInfo1.YetenekGetir();
        WeaponInfo2.YetenekGetir();
        WeaponInfo3.YetenekGetir();
        WeaponInfo4.YetenekGetir();
        WeaponInfo5.YetenekGetir();
        WeaponInfo6.YetenekGetir();
        GNC.GameUI.SetActive(true);
        anim.SetTrigger("Reset");
        Killer = null;
        health = 100;

        deadoralive = false;
        timer = 5f;
        spawnprotect = 2.5f;
        SpawnProtection = true;
        if (GetComponent<PhotonView>().isMine)
        {
            SpawnProtect.SetActive(false);

        }
        else
        {
            SpawnProtect.SetActive(true);
        }
     

    }
    public void HealthGenerate()
    {
        // A dead character does not regenerate. At 2.5 per second, going from 90 to 100 takes 4
        // seconds. The final step can pass 100 by one frame's amount, which stays well under the
        // 101 threshold in Update.
        if (health < 1)
            return;
        if (health < 100)
        {
            health += Time.deltaTime * 2.5f;

        }
    }

   

        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
        {

            // Values are read in the order they were written, and each cast must match the type
            // that was sent.
            if (stream.isWriting)
            {
                stream.SendNext(health);
                stream.SendNext(timer);
                stream.SendNext(deadoralive);
                stream.SendNext(spawnprotect);
                 stream.SendNext(SpawnProtection);
     


            }
            if (stream.isReading)
            {
                health =  (float)stream.ReceiveNext();
                timer = (float)stream.ReceiveNext();
                deadoralive = (bool)stream.ReceiveNext();
                spawnprotect =(float)stream.ReceiveNext();
                SpawnProtection = (bool)stream.ReceiveNext();
         
            }
        }
    }
