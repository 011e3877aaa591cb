/*
 * Lets a player spawn a limited number of skill objects with the G key. Start turns the PlayerInfo
 * skill level into timesLeft. Update calls SpawnSkill while hasSkill holds and uses remain, and
 * each use takes one. SpawnSkill creates SkillObj locally when there is no PhotonView, or through
 * PhotonNetwork otherwise. It stamps owner and team data on the object, pushes thrown objects,
 * and, when networked, announces medkit and ammobox placements to all players. DestroySkills
 * network-destroys what spawnedCount holds and empties it.
 */
using System.Collections.Generic;
using UnityEngine;
using ExitGames.Client.Photon;
using CodeStage.AntiCheat.ObscuredTypes;
using ControlFreak2;
public class SkillsSystem : Photon.MonoBehaviour {

    public PlayerClass SkillClass;

    [HideInInspector]
    public MessageDisplayer message;
    [HideInInspector]
    public MasterManager masterManager;
    [HideInInspector]
    public PlayerInfo pinfo;

    /// <summary>
    /// Offline, every spawned object is added; online, only the owner's HealthGenerate and Restock
    /// objects are.
    /// </summary>
    public List<GameObject> spawnedCount = new List<GameObject>();

    public bool hasSkill = true;						// Kullanım hakkı
    /// <summary>
    /// ObscuredInt from the anti-cheat library. The default of 1 is overwritten in Start for the
    /// levels that YetenekGetir handles.
    /// </summary>
    public ObscuredInt timesLeft = 1;							// Kaç Kere başlangıç değerini giriyoruz
    public bool useAnim;								// Yetenek obje animasyonu kullanıyor mu?
    public GameObject SkillObj;							// Çıkan Objemiz
    public Transform SpawnPositionHand;				// Animasyon içindeyse objenin çıkacağı nokta
    public Transform SpawnPosition;					// Animasyon içinde değilse objenin çıkacağı nokta
    
    Animator Anim;										// Animasyonumuz
    
    Vector3 crosshairPoint;								//crosshairPoint Noktası

    public AudioClip UseSFX;
    int SkillLevel;
   
    // Use this for initialization
    void Start ()
    {
        Anim = GetComponent<Animator>();
        masterManager = FindObjectOfType<MasterManager>();
        message = FindObjectOfType<MessageDisplayer>();
        pinfo = gameObject.GetComponent<PlayerInfo>();
        YetenekGetir();
    }

    public void YetenekGetir()
    {
        // Levels map 0→1, 1→2, 3→3 and 5→4 uses. Any other level leaves timesLeft as it was.
        SkillLevel = GetComponent<PlayerInfo>().SkillLevel;
        if (SkillLevel == 0)
        {
            timesLeft = 1;
        }
        else if (SkillLevel == 1)
        {
            timesLeft = 2;
        }
        else if (SkillLevel == 3)
        {
            timesLeft = 3;
        }
        else if (SkillLevel == 5)
        {
            timesLeft = 4;
        }
    }
	// Update is called once per frame
	void Update ()
    {
        // Uses start positive and drop by one per spawn, so reaching 0 stops further spawns.
        if (hasSkill && timesLeft != 0)
        {
            if (useAnim == true)
            {
                // Updates crosshairPoint every frame while a thrown skill is ready.
                SpawnRot();
                if (CF2Input.GetKeyDown(KeyCode.G))
                {
                    SpawnSkill(SpawnPositionHand);
                }
            }
            else
            {
                if (CF2Input.GetKeyDown(KeyCode.G))
                {
                    SpawnSkill(SpawnPosition);
                }
            }
        }
    }

    /// <summary>
    /// Only the owner network-destroys the objects, but the list is cleared for every caller.
    /// </summary>
    public void DestroySkills()
    {
        if (spawnedCount.Count>= 0)
        {
            foreach(GameObject t in spawnedCount)
            {
                if (GetComponent<PhotonView>().isMine)
                {
                    PhotonNetwork.Destroy(t);
                }

            }

            spawnedCount.Clear();
        }
    }

    //Allocate a position according to use of Anim
    public void SpawnSkill(Transform spawnPos)
    {
        // The sound plays and a use is spent before the object exists.
        AudioSource.PlayClipAtPoint(UseSFX, transform.position);
        timesLeft -= 1;

        if (!GetComponent<PhotonView>())
        {
            //If you choose to play singleplayer
            GameObject skillObject = Instantiate(SkillObj, spawnPos.position, spawnPos.rotation);
            spawnedCount.Add(skillObject);
            // Without a view there is no owner id to give, so it stays 0.
            skillObject.GetComponent<ObjeID>().OwnerID = 0;
            if (useAnim == true)
            {
                // VelocityChange adds 100 units per second along the hand's forward, whatever the
                // mass. The networked path below uses a plain force of 4000 instead, which does
                // depend on mass.
                skillObject.GetComponent<Rigidbody>().AddForce((SpawnPositionHand.forward * 100), ForceMode.VelocityChange);
            }
            else
            {
                skillObject.GetComponent<SkillLevel>().Level = pinfo.SkillLevel;
            }

           
        }
        else
        {
            //Allocate a position according to use of Anim
            GameObject skillObject;
                // PhotonNetwork.Instantiate looks the prefab up by name, so SkillObj's name must
                // match a prefab PUN can load.
                skillObject = PhotonNetwork.Instantiate(SkillObj.name, spawnPos.position, spawnPos.rotation, 0);
                if (GetComponent<PhotonView>().isMine)
                {
                    // HealthGenerate and Restock get their team through bl_Hud, and every other
                    // skill gets it through ObjeID.
                    if (SkillObj.name == "HealthGenerate" || SkillObj.name =="Restock")
                    {
                        skillObject.GetComponent<bl_Hud>().Takım = gameObject.GetComponent<PlayerInfo>().TeamNo;
                        skillObject.GetComponent<bl_Hud>().KontrolEd2 = true;
                        spawnedCount.Add(skillObject);
                    }
                    else
                    {
                        skillObject.GetComponent<ObjeID>().TeamNo = gameObject.GetComponent<PlayerInfo>().TeamNo;
                    }
                }

                // Set for every instance spawned here, whether or not this client owns the view.
                skillObject.GetComponent<ObjeID>().OwnerID = GetComponent<PhotonView>().viewID;

            if (useAnim == true)
            {
                skillObject.GetComponent<Rigidbody>().AddForce(((SpawnPositionHand.forward)*4000));
            }
            else
            {
                skillObject.GetComponent<SkillLevel>().Level = pinfo.SkillLevel;
            }
        }

        // The announcement colour comes from the team: team 0 and team 1 each get their own. Other
        // teams send no message, and neither does a player without a view.
        if (GetComponent<PhotonView>() && GetComponent<PhotonView>().isMine)
        {
            // Sends colour, username and item label to all players. Skills other than these two
            // names send nothing.
            if (SkillObj.name == "HealthGenerate")
            {
                if (pinfo.TeamNo == 0)
                {
                    message.photonView.RPC("RPCMessageGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Medkit");
                }

                else if (pinfo.TeamNo == 1)
                {
                    message.photonView.RPC("RPCMessageGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Medkit");
                }
            }

            else if (SkillObj.name == "Restock")
            {
                if (pinfo.TeamNo == 0)
                {
                    message.photonView.RPC("RPCMessageGonder", PhotonTargets.All, "#FF0000", masterManager.Username, "Ammobox");
                }

                else if (pinfo.TeamNo == 1)
                {
                    message.photonView.RPC("RPCMessageGonder", PhotonTargets.All, "#0093FF", masterManager.Username, "Ammobox");
                }
            }
        }

    }

    /// <summary>
    /// Casts from the main camera along its forward. Hits on this player's own GameObject leave
    /// crosshairPoint unchanged, and a miss puts it 100 units ahead.
    /// </summary>
    void SpawnRot()
    {
        Ray ray = new Ray(GetComponent<InputControl>().Mcamera.transform.position, GetComponent<InputControl>().Mcamera.transform.forward);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.gameObject != this.gameObject)
            {
                crosshairPoint = hit.point;
            }

        }
        else
        {
            crosshairPoint = ray.GetPoint(100);
        }
    }


}
