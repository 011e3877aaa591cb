/*
 * Each frame, reads ControlFreak2 input for a player that either has no PhotonView or has one
 * owned by this client, and copies the results into AnimStates. ControlInput fills the movement,
 * turn, sprint, aim, fire, melee and scope fields first, and Update then pushes them to
 * AnimStates, so AnimStates always gets the values of the current frame. CharacterLook turns the
 * body toward a point ahead of the camera's parent. While Health reports the player dead, the copy
 * is replaced by zeros and falses. Weapon switches call WeaponControl directly offline, or go out
 * as buffered RPCs to all players when networked.
 */
using System.Collections;
using System.Collections.Generic;
using ControlFreak2;
using UnityEngine;

/// <summary>
/// Start fetches AnimStates, WeaponControl, Animator, CoverSystemControl, GlobalVars and Health
/// once from the same GameObject, and LadderControl and UIControl are fetched on use, so all of
/// them must be on this object.
/// </summary>
public class InputControl : MonoBehaviour
{    
    [SerializeField]
    public OtherSettings other;
    //AnimStates script
    AnimStates AS_Script;
    //WeaponControl Script;
    WeaponControl Weap_Script;

    CoverSystemControl Cover_Script;

    /// <summary>
    /// While false, ControlInput still runs every frame, so rolls, weapon switches and camera moves
    /// still happen, but AnimStates keeps its last values and the body never turns toward the
    /// camera.
    /// </summary>
    public bool AssignInput = false;

    [HideInInspector]
    public GlobalNetworkControl GNC;
    Animator anim;
    Health Health_Script;
    /// <summary>
    /// Walking input gives values from -1 to 1, and ToggleRun doubles them: full forward gives v =
    /// 1 walking and 2 running.
    /// </summary>
    float v;
    float H;
    /// <summary>
    /// Copied from CoverSystemControl at the end of Update, so ControlInput reads the edge state of
    /// the previous frame when it picks the cover axis.
    /// </summary>
    bool leftfree;
    bool Rightfree;
    bool Sprint = false;
    float turn; 
    bool aim;
    bool fire;
    bool melee;
    bool scoping;
    [HideInInspector]
    public GameObject cam;
    [HideInInspector]
    public Camera Mcamera;

    void Start()
    {
        AS_Script = GetComponent<AnimStates>();
        Weap_Script = GetComponent<WeaponControl>();
        anim = GetComponent<Animator>();
        Cover_Script = GetComponent<CoverSystemControl>();
        cam = GetComponent<GlobalVars>().cam;
        Mcamera = GetComponent<GlobalVars>().Mcamera;
        Health_Script = GetComponent<Health>();
        GNC = FindObjectOfType<GlobalNetworkControl>();

        if (!GetComponent<PhotonView>())
        {
            cam = GetComponent<GlobalVars>().cam;
            Mcamera = GetComponent<GlobalVars>().Mcamera;
            
        }
        else if (GetComponent<PhotonView>().isMine)
        {
            cam = GetComponent<GlobalVars>().cam;
            Mcamera = GetComponent<GlobalVars>().Mcamera;
        }
      
    }
    /// <summary>
    /// True while zoomed with a scoped gun. It stops SniperAimObj from being called again while
    /// zoomed, and it is cleared when aim drops or aim is blocked.
    /// </summary>
    public bool ZoomTaked;
    // Update is called once per frame
    void Update()
    {
        // Remote copies of networked players fall through both branches, so nothing is read or
        // written for them here.
        if (!GetComponent<PhotonView>())
        {
            if (Health_Script.alive == true)
            {
                ControlInput();

                if (AssignInput == true)
                {
                    if (v != 0 || H != 0)
                    {
                        // Moving turns the body only when out of cover and ParkourState is 0, so
                        // cover and parkour keep their own facing.
                        if (AS_Script.InCover == false && anim.GetFloat("ParkourState") == 0)
                        { 
                            CharacterLook();
                            
                        }
                    }

                    // Aiming turns the body even when standing still or in cover. When moving and
                    // aiming together, CharacterLook runs twice, so the turn advances two lerp
                    // steps in that frame.
                    if(aim==true)
                    { 
                        CharacterLook();
                        
                    }

                    AS_Script.Speed = v;
                    AS_Script.Direction = H;
                    AS_Script.Sprint = Sprint;
                    AS_Script.Turn = turn;
                    AS_Script.Aiming = aim;
                    AS_Script.Firing = fire;
                    AS_Script.Fighting = melee;
                    AS_Script.Scoped = scoping;

                    leftfree = Cover_Script.CoverOutLeft;
                    Rightfree = Cover_Script.CoverOutRight;
                }
            }
            else if (Health_Script.alive == false)                                  //death senerio
            {
                // Written every frame while dead, so the animator gets no movement or combat
                // state, even if other code set it during that frame.
                AS_Script.Speed = 0;
                AS_Script.Direction = 0;
                AS_Script.Sprint = false;
                AS_Script.Turn = 0;
                AS_Script.Aiming = false;
                AS_Script.Firing = false;
                AS_Script.Fighting = false;
                AS_Script.Scoped = false;
            }
        }
        else if (GetComponent<PhotonView>().isMine)
        {
            // Same flow as the offline branch above, for the view this client owns.
            if (Health_Script.alive == true)
            {
                ControlInput();

                if (AssignInput == true)
                {
                    if (v != 0 || H != 0)
                    {
                        if (AS_Script.InCover == false && anim.GetFloat("ParkourState") == 0)
                        {
                            CharacterLook();
                           
                        }
                    }

                    if (aim == true)
                    {
                        CharacterLook();
                        
                    }

                    AS_Script.Speed = v;
                    AS_Script.Direction = H;
                    AS_Script.Sprint = Sprint;
                    AS_Script.Turn = turn;
                    AS_Script.Aiming = aim;
                    AS_Script.Firing = fire;
                    AS_Script.Fighting = melee;
                    AS_Script.Scoped = scoping;

                    leftfree = Cover_Script.CoverOutLeft;
                    Rightfree = Cover_Script.CoverOutRight;
                }
            }
            else if (Health_Script.alive == false)                                  //death senerio
            {
                AS_Script.Speed = 0;
                AS_Script.Direction = 0;
                AS_Script.Sprint = false;
                AS_Script.Turn = 0;
                AS_Script.Aiming = false;
                AS_Script.Firing = false;
                AS_Script.Fighting = false;
                AS_Script.Scoped = false;
            }
        }
    }

      /// <summary>
      /// Order matters here: aim is set before the taunt, scope, fire and weapon-switch checks that
      /// read it, while the melee CharacterLook call still sees the aim value of the previous
      /// frame.
      /// </summary>
      void ControlInput()
    {
        // The raw horizontal mouse axis becomes AnimStates.Turn without any scaling.
        turn = (CF2Input.GetAxis("Mouse X"));

        if (AS_Script.ToggleRun == true)                                            //Only if this is true you can Sprint
        {
            // In cover, v is not read, so it keeps the value it had when cover began.
            if (Cover_Script.Cover == false)
                v = CF2Input.GetAxis("Vertical") * 2;
            
            if (Cover_Script.Cover == false)
                H = CF2Input.GetAxis("Horizontal") * 2;
            else if (Cover_Script.Cover == true)
            {
                // In cover, H follows the Horizontal axis when neither edge is free, CoverRight at
                // a free left edge and CoverLeft at a free right edge. When both edges are free,
                // no branch runs and H keeps its last value.
                if (leftfree == false && Rightfree == false)
                    H = CF2Input.GetAxis("Horizontal") * 2;

                if (leftfree == true && Rightfree == false)
                    H = CF2Input.GetAxis("CoverRight") * 2;

                if (leftfree == false && Rightfree == true)
                    H = CF2Input.GetAxis("CoverLeft") * 2;
            }
        }
        else
        {
            // Without ToggleRun neither axis is doubled, so full input gives walking speed.
            if (Cover_Script.Cover == false)
                v = CF2Input.GetAxis("Vertical");
            
            if (Cover_Script.Cover == false)
                H = CF2Input.GetAxis("Horizontal");
            else if (Cover_Script.Cover == true)
            {
                if (leftfree == false && Rightfree == false)
                    H = CF2Input.GetAxis("Horizontal");

                if (leftfree == true && Rightfree == false)
                    H = CF2Input.GetAxis("CoverRight");

                if (leftfree == false && Rightfree == true)
                    H = CF2Input.GetAxis("CoverLeft") * 1;
            }
        }

        // Clearing Aggressive also reaches the CancelInvoke further down in the same frame, so
        // sprinting drops the arms at once.
        if (CF2Input.GetButton("Sprint") == true )                                //For Sprint
        {
            AS_Script.Aggressive = false;
            Sprint = true;
        }
        else
        {
            Sprint = false;
        }

        // Only the press frame counts, and not during parkour. Dropping Cover makes the next frame
        // read the plain movement axes.
        if (CF2Input.GetButtonDown("Jump") == true && anim.GetFloat("ParkourState") == 0)  //roll when Jump is pressed
        {
            anim.SetTrigger("Roll");
            Cover_Script.Cover = false;
        }

        //Melee
        if (CF2Input.GetButton("Melee") == true)
        {
            AS_Script.Aggressive = false;
            melee = true;
            CharacterLook();

            // On slot 1, the weapon steps back one slot. When networked, the step goes as a
            // buffered RPC to all, so players who join later replay it too.
            if (Weap_Script.CurrentSlot == 1)
            {
                if (!GetComponent<PhotonView>())
                {
                  Weap_Script.SwitchWeapon(-1);
                }
                else if (GetComponent<PhotonView>().isMine)
                {
                    GetComponent<PhotonView>().RPC("SwitchWeapon", PhotonTargets.AllBuffered, -1);
                }
            }
        }
        else
        {
            melee = false;
        }
        //Run toggle
        if (CF2Input.GetButtonDown("ToggleMovement") == true)
        {
            AS_Script.ToggleRun = !AS_Script.ToggleRun;
        }

        // Invoke is queued again on every frame Aggressive stays true, so the first call runs 15
        // seconds after aggression began, even if firing continues. CancelInvoke with no name
        // clears every pending Invoke on this component.
        if (AS_Script.Aggressive == true)                                 //aggresive means when his/her arms are down or up
        {
            Invoke("UnAgresive", 15);
        }
        else
        {
            CancelInvoke();
        }

        //Aiming for firing
        if (CF2Input.GetButton("Fire2") == true && anim.GetFloat("ParkourState") == 0)
        {
            aim = true;
        }
        else
        {
            aim = false;
        }

        //Taunting
        if (CF2Input.GetKey(KeyCode.T) == true && aim == false)
        {
            if (GetComponent<LadderControl>().isClimbing == false && AS_Script.InCover == false)                                 //If you dont climbing a ladder
            {
                AS_Script.Taunting = true;
                
                if (Weap_Script.CurrentSlot == 1)
                {
                    if (!GetComponent<PhotonView>())
                    {
                         Weap_Script.SwitchWeapon(-1);
                    }
                    else if (GetComponent<PhotonView>().isMine)
                    {
                        GetComponent<PhotonView>().RPC("SwitchWeapon", PhotonTargets.AllBuffered, -1);
                    }
                }
            }
        }
        else
        {
            AS_Script.Taunting = false;
        }

        //zoom-in for powerful weapons/snipers
        if (Weap_Script.CurrentGun.GetComponent<WeaponInfo>().hasScope == true)
        {
            if (aim == true)
            {
                if (!ZoomTaked)
                {
                    GNC.SniperAimObj();
                }
                            
                if(Weap_Script.BlockedAim)
                {
                    ZoomTaked = false;
                    scoping = false;
                    GetComponent<UIControl>().Crosshair.GetComponent<Animator>().ResetTrigger("Scope");
                }

                // Each press of TakeZoom flips the zoom once.
                if (CF2Input.GetButtonDown("TakeZoom") == true && !Weap_Script.BlockedAim)
                {
                     if (!ZoomTaked)
                     {
                                ZoomTaked = true;
                                scoping = true;
                                GNC.SniperScopeObj();
                                GetComponent<UIControl>().Crosshair.GetComponent<Animator>().SetTrigger("Scope");
                            }
                     else  
                     {
                                 ZoomTaked = false;
                                 scoping = false;
                                  GetComponent<UIControl>().Crosshair.GetComponent<Animator>().ResetTrigger("Scope");
                    }
                }
            }
            else
            {
                ZoomTaked = false;
                GNC.NormalAimObj();
                scoping = false;
                GetComponent<UIControl>().Crosshair.GetComponent<Animator>().ResetTrigger("Scope");
            }
        }
        else
        {
            // Guns without a scope never scope. ZoomTaked is not touched in this branch.
            scoping = false;
        }

        //Here you should set your camera position if you want. In this senerio you can not move your camera while scoping
        if (AS_Script.Scoped == true)
        {
            // While scoped, the camera sits at the gun's bulletspawn position in world space.
            // Otherwise, setting localPosition to zero snaps it back onto its parent.
            Mcamera.transform.position = Weap_Script.CurrentGun.GetComponent<WeaponInfo>().bulletspawn.position;         
        }
        else
        {
            Mcamera.transform.localPosition = new Vector3(0,0,0);          
        }
        //firing
        if (CF2Input.GetButton("Fire1") == true && anim.GetFloat("ParkourState") == 0)
        {
            // Fire1 raises the arms even when no shot counts, and a shot counts only while aiming
            // or in cover.
            AS_Script.Aggressive = true;

            if (aim == false && AS_Script.InCover == false)
            {
                fire = false;
            }
            else
            {
                fire = true;
            }

        }
        else
        {
            fire = false;
        }

        // Weapons switch only when not aiming and BZWep is 0. NextWeapon or scrolling up steps +1
        // and scrolling down steps -1. If NextWeapon and a downward scroll come in the same frame,
        // both switches are sent.
        if (aim == false && anim.GetFloat("BZWep") == 0)
        {
            int Next = 1;
            int Before = -1; 
            if (!GetComponent<PhotonView>())
            {
                //change weapon
                if (CF2Input.GetButtonDown("NextWeapon") == true || CF2Input.GetAxis("Mouse ScrollWheel") > 0)
                {
                    Weap_Script.SwitchWeapon(Next);
                }

                if (CF2Input.GetAxis("Mouse ScrollWheel") < 0)
                {
                    Weap_Script.SwitchWeapon(Before);
                }
            }
            else if(GetComponent<PhotonView>().isMine)
            {
                //change weapon
                if (CF2Input.GetButtonDown("NextWeapon") == true || CF2Input.GetAxis("Mouse ScrollWheel") > 0)
                {
                    GetComponent<PhotonView>().RPC("SwitchWeapon", PhotonTargets.AllBuffered, Next);

                }

                if (CF2Input.GetAxis("Mouse ScrollWheel") < 0)
                {
                    GetComponent<PhotonView>().RPC("SwitchWeapon", PhotonTargets.AllBuffered, Before);

                }
            }
           
        }
    }

    /// <summary>
    /// Waits one second, then prints the current time.
    /// </summary>
    IEnumerator ScopeAc()
    {
        yield return new WaitForSeconds(1);
        print(Time.time);
    }
    /// <summary>
    /// Skipped while the animator's Slide bool is set. The target is the camera parent's position
    /// plus lookDistance along its forward, measured from the character. Zeroing x and z of the
    /// quaternion leaves mostly yaw, and the lerp step is deltaTime times lookSpeed: at 60 fps,
    /// aiming moves 30/60 = 0.5 of the remaining turn per call, and walking moves about 0.17.
    /// </summary>
    public void CharacterLook()
    {
        if (anim.GetBool("Slide") == false)
        {
            if (aim == true)
            {
                other.lookSpeed = 30;
            }
            else
            {
                other.lookSpeed = 10;
            }

            Transform camTransform = Mcamera.transform;
            Transform camParent = camTransform.parent;

            Vector3 lookAtPosition = camParent.position +
                                     camParent.forward * other.lookDistance;

            Vector3 directionToTarget = lookAtPosition - transform.position;
            Quaternion targetRotation = Quaternion.LookRotation(directionToTarget);
            targetRotation.x = 0;
            targetRotation.z = 0;

            Quaternion lerpedRotation = 
                Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * other.lookSpeed);
            transform.rotation = lerpedRotation;
        }
    }

     /// <summary>
     /// Called by name through Invoke, so renaming it breaks the timed arm drop without any compile
     /// error.
     /// </summary>
     void UnAgresive()
    {
        AS_Script.Aggressive = false;           //their arms will be down on idle if you dont attack or dont aim
    }

    /// <summary>
    /// Serializable so it shows up nested in the InputControl inspector.
    /// </summary>
    [System.Serializable]
    public class OtherSettings               
    {
        public LayerMask aimDetectionLayers; //lookspeeds will be here
        public float lookSpeed = 10f;
        public float lookDistance = 30;
        
        public bool requireInputForTurn = true;
    }
}
