/*
 * Splits a player object into local and remote behaviour for Photon. On the owner, local-only
 * components and input stay enabled, and the weapon slot and animation parameters are sent on each
 * serialize tick. On remote copies those components are off, and Update feeds the received slot
 * and parameters into the weapon and animation scripts.
 */
using UnityEngine;
using ExitGames.Client.Photon;


public class PlayerNetworkControl : Photon.MonoBehaviour
{
    public AnimStates AS_Scripts;
    private ParkourDetecter PDS;
    private UIControl UIC;
    private WeaponControl WCL;
    private GlobalVars GVS;
    private Score SCE;
    private SkillsSystem SKS;
    private InputControl IPC;


    


    private int slot;
    private float SycSpeed;
    private float SycDir;
    private float SycTurn;



    private Animator anim;

    /// <summary>
    /// References are cached in Awake so they are ready before Start decides which components to
    /// enable.
    /// </summary>
    void Awake()
    {
        PDS = GetComponent<ParkourDetecter>();
        IPC = GetComponent<InputControl>();
        UIC = GetComponent<UIControl>();
        WCL = GetComponent<WeaponControl>();
        GVS = GetComponent<GlobalVars>();
        SCE = GetComponent<Score>();
        SKS = GetComponent<SkillsSystem>();
        anim = GetComponent<Animator>();

    }

    // Use this for initialization
    void Start()
    {


        // Both branches set each component explicitly, so the result does not depend on how the
        // prefab was saved.
        if (!photonView.isMine)
        {
            PDS.enabled = false;
            UIC.enabled = false;
            GVS.enabled = false;
            SCE.enabled = false;
            SKS.enabled = false;
            IPC.AssignInput = false;
        }

        if (photonView.isMine)
        {
            PDS.enabled = true;
            UIC.enabled = true;
            GVS.enabled = true;
            SCE.enabled = true;
            SKS.enabled = true;
            IPC.AssignInput = true;
        }
    }



    void Update()
    {

        // Remote copies take their values from fields the stream last filled, while the owner
        // fills the same fields from its live state.
        if (!photonView.isMine)
        {
            WCL.CurrentSlot = slot;
            AS_Scripts.Speed = SycSpeed;
            AS_Scripts.Direction = SycDir;
            AS_Scripts.Turn = SycTurn;

            anim.SetBool("PhotonPlayer", true);
        }

        if (photonView.isMine)
        {
            
            slot = WCL.CurrentSlot;
            SycSpeed = AS_Scripts.Speed;
            SycDir = AS_Scripts.Direction;
            SycTurn = AS_Scripts.Turn;

        }


    }



    #region Photon


    /// <summary>
    /// Send and receive order must match: slot, speed, direction, turn. The casts expect one int
    /// followed by three floats.
    /// </summary>
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            //We own this player: send the others our data
            stream.SendNext(WCL.CurrentSlot);
            stream.SendNext(AS_Scripts.Speed);
            stream.SendNext(AS_Scripts.Direction);
            stream.SendNext(AS_Scripts.Turn);
        }

        if (stream.isReading)
        {
            //Network player, receive data
            slot = (int)stream.ReceiveNext();
            SycSpeed = (float)stream.ReceiveNext();
            SycDir = (float)stream.ReceiveNext();
            SycTurn = (float)stream.ReceiveNext();

        }
    }


    #endregion
}
