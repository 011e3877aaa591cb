/*
 * Places a character's pistol and rifle, fires the gun in hand and applies its recoil. Each Update
 * sets the hand and holster guns from CurrentSlot, runs FireDetect unless aim is blocked, then
 * GunPositioning and GunRecoil. GunPositioning snaps or lerps the gun to an anchor and sets IK
 * hand targets from the gun's WeaponInfo. FireDetect gates shots on WeaponInfo.nextFire and
 * AmmoLeft, then hands hit handling to firing or firingPhoton. Recoil is
 * WeaponInfo.currentRecoilZPos: each shot lowers it, SmoothDamp returns it to 0, and GunRecoil
 * shifts the aim and blind-fire anchors by it.
 */
using UnityEngine;

//Controls weapon position on the hand
//Controls weapon firing
//Handles Weapon Damage
//Controls melee weapon colliders
public class WeaponControl : Photon.MonoBehaviour
{
    /// <summary>
    /// Set in Start by scene lookup. Supplies pooled muzzle flashes and wall hits, and its
    /// PhotonView carries the MuzzleRPC and BulletRPC calls.
    /// </summary>
    [HideInInspector]
    public ObjectPool pool;

    //Melee attack colliders
    public GameObject[] FistDamage; // 0:Left,  1:Right,  2:Legs 

    //position of the current gun
    [Range(0, 1)] public int CurrentSlot; //0: Pistol , 1: Rifle

    //gameobjects of guns
    public GameObject CurrentGun, HolsterGun;

    //Weapon Parent on Character
    public Transform HandPos;

    //Weapon Parent on Character
    public Transform WeaponParent;

    /// <summary>
    /// While true, Update skips FireDetect and aiming pulls the gun toward BlockedPos or
    /// BlockedPosLHS instead of the aim anchors.
    /// </summary>
    public bool BlockedAim;

    //Rifle Positions
    [HeaderAttribute("Rifle")]
    public Transform Rifle;

    /// <summary>
    /// The rifle sits here when not aiming, both in and out of cover. In cover it is lerped here
    /// rather than snapped.
    /// </summary>
    public Transform RiflePlaceHip;
    public Transform RiflePlaceHolster;
    /// <summary>
    /// GunRecoil overwrites the localPosition of both rifle aim anchors every frame, so their
    /// placement must come from their parent transform.
    /// </summary>
    public Transform RiflePlaceAimLHS;
    public Transform RiflePlaceAimRHS;
    /// <summary>
    /// Blind-fire anchors also get their localPosition overwritten by GunRecoil each frame.
    /// </summary>
    public Transform RiflePlaceBlindFire;
    public Transform RiflePlaceBlindFireLHS;


    //Pistol Positions
    [HeaderAttribute("Pistol")]
    public Transform Pistol;

    /// <summary>
    /// Pistol anchors mirror the rifle ones. The pistol has an extra cover pose, PistolPlaceCover,
    /// used only in cover when not firing.
    /// </summary>
    public Transform PistolPlaceHip;
    public Transform PistolPlaceHolster;
    public Transform PistolPlaceAimLHS;
    public Transform PistolPlaceAimRHS;
    public Transform PistolPlaceCover;
    public Transform PistolPlaceBlindFire;
    public Transform PistolPlaceBlindFireLHS;

    //BlockedPos
    [HeaderAttribute("Block Pose")]
    public Transform BlockedPos, BlockedPosLHS;


    //Fire settings
    [HeaderAttribute("FiringSetting")] public bool BulletObject;

    /// <summary>
    /// When set, each shot takes a muzzle flash from the pool and announces it to all clients.
    /// </summary>
    public bool hasMuzzle;
    /// <summary>
    /// Volume of the gunshot clip only. The empty-click clip plays at a fixed volume of 1.
    /// </summary>
    public float AudioVolume = 1;
    public GameObject MuzzleFlash;
    /// <summary>
    /// Scratch value, reloaded from WeaponInfo.Damage before each hit is applied.
    /// </summary>
    private float damage;
    public float hitEffectDestroyTime = 1;
    /// <summary>
    /// Online paths spawn this by name through PhotonNetwork.Instantiate, so its name must match a
    /// prefab Photon can load.
    /// </summary>
    public GameObject hitEffect;
    public string hitEffectTag = "HitBox";
    public float missEffectDestroyTime = 1;
    /// <summary>
    /// Offline, this is instantiated and removed after missEffectDestroyTime. Online, it is fetched
    /// from the pool by name.
    /// </summary>
    public GameObject missEffect;
    public float timeToDestroyAfterHitting = 0.5f;
    public GameObject BrickEffect;
    public GameObject MetalEffect;
    public GameObject woodEffect;
    public GameObject waterEffect;
    public GameObject glassEffect;
    public GameObject dirtEffect;

    private IKControl IK_Script;
    private AnimStates AS_Script;
    private Animator anim;

    /// <summary>
    /// Animator, IKControl and AnimStates must sit on this same GameObject. Update and
    /// GunPositioning use them without null checks.
    /// </summary>
    void Awake()
    {
        AS_Script = GetComponent<AnimStates>();
        IK_Script = GetComponent<IKControl>();
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// A scene ObjectPool is needed before any muzzle flash or online wall hit can be shown.
    /// </summary>
    void Start()
    {
        pool = FindObjectOfType<ObjectPool>();
    }

    /// <summary>
    /// The order matters. CurrentGun must be set before firing and positioning read it, and
    /// GunRecoil moves the anchors after positioning, so the gun picks up this frame's recoil on
    /// the next frame.
    /// </summary>
    void Update()
    {
        // Slot 0 puts the pistol in hand with the rifle holstered. Slot 1 swaps them.
        if (CurrentSlot == 0)
        {
            HolsterGun = Rifle.gameObject;
            CurrentGun = Pistol.gameObject;
        }

        if (CurrentSlot == 1)
        {
            CurrentGun = Rifle.gameObject;
            HolsterGun = Pistol.gameObject;
        }



        //fire controller
        if (!BlockedAim)
        {
            // While aim is blocked, recoil neither grows nor recovers, because the SmoothDamp at
            // the end of FireDetect is skipped as well.
            FireDetect();
        }

        GunPositioning();
        GunRecoil();
    }

    /// <summary>
    /// The holstered gun is always snapped to its holster. The gun in hand goes to HandPos with IK
    /// off during BZWep or parkour states. Otherwise its anchor depends on aiming, side, cover,
    /// firing and BlockedAim.
    /// </summary>
    void GunPositioning()
    {
        //Holster RIFLE weapon
        if (CurrentSlot == 0)
        {
            HolsterGun.transform.position = RiflePlaceHolster.position;
            HolsterGun.transform.rotation = RiflePlaceHolster.rotation;
            // The animator's RIFLE flag follows the slot: false for the pistol, true for the
            // rifle.
            anim.SetBool("RIFLE", false);
        }

        //Holseter Pistol weapon
        if (CurrentSlot == 1)
        {
            HolsterGun.transform.position = PistolPlaceHolster.position;
            HolsterGun.transform.rotation = PistolPlaceHolster.rotation;
            anim.SetBool("RIFLE", true);
        }


        //Reset WeaponSlot variable
        if (CurrentSlot > 1)
            CurrentSlot = 0;


        //Check for OffHand Placement, true = off hand placement, alse =  original placement 
        if (anim.GetFloat("BZWep") > .1 || anim.GetFloat("ParkourState") > .1)
        {
            // IK is turned off so the animation alone drives the hands while the gun is pinned to
            // HandPos.
            IK_Script.ikActive = false;
            CurrentGun.transform.position = HandPos.position;
            CurrentGun.transform.rotation = HandPos.rotation;
        }


        else
        {

            IK_Script.ikActive = true;

            //If player still aiming
            if (AS_Script.Aiming == true)
            {
                // The right side uses the gun's _R hand targets and RHS anchors. The else branch
                // mirrors this with _L targets and LHS anchors.
                if (AS_Script.RHS)
                {
                    if (CurrentSlot == 0)
                    {
                        if (BlockedAim)
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                            // The lerp factor is deltaTime times 14. At 60 fps that is about 0.23,
                            // so the gun closes roughly a quarter of the remaining gap each frame.
                            // Rotation uses 10, about 0.17.
                            CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position,
                                BlockedPos.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation,
                                BlockedPos.rotation, Time.deltaTime * 10);
                        }
                        else
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                            // The aiming pistol snaps straight to its anchor, while the aiming
                            // rifle below is lerped.
                            CurrentGun.transform.position = PistolPlaceAimRHS.position;
                            CurrentGun.transform.rotation = PistolPlaceAimRHS.rotation;
                        }
                    }

                    //RIFLE RHS
                    if (CurrentSlot == 1)
                    {
                        if (BlockedAim)
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                            CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position,
                                BlockedPos.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation,
                                BlockedPos.rotation, Time.deltaTime * 10);
                        }
                        else
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                            CurrentGun.transform.position =
                                Vector3.Lerp(CurrentGun.transform.position, RiflePlaceAimRHS.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation =
                                Quaternion.Lerp(CurrentGun.transform.rotation, RiflePlaceAimRHS.rotation, Time.deltaTime * 10);
                        }
                    }
                }

                else
                {
                    if (CurrentSlot == 0)
                    {
                        if (BlockedAim)
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                            CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position,
                                BlockedPosLHS.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation,
                                BlockedPosLHS.rotation, Time.deltaTime * 10);
                        }
                        else
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                            CurrentGun.transform.position = PistolPlaceAimLHS.position;
                            CurrentGun.transform.rotation = PistolPlaceAimLHS.rotation;
                        }
                    }

                    //RIFLE LHS
                    if (CurrentSlot == 1)
                    {
                        if (BlockedAim)
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                            CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position,
                                BlockedPosLHS.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation,
                                BlockedPosLHS.rotation, Time.deltaTime * 10);
                        }
                        else
                        {
                            IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                            IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                            CurrentGun.transform.position =
                                Vector3.Lerp(CurrentGun.transform.position, RiflePlaceAimLHS.position, Time.deltaTime * 14);
                            CurrentGun.transform.rotation =
                                Quaternion.Lerp(CurrentGun.transform.rotation, RiflePlaceAimLHS.rotation, Time.deltaTime * 10);
                        }
                    }
                }

            }

            //Not aiming
            else
            {
                //PISTOL POS
                if (CurrentSlot == 0)
                {
                    //not in cover normal
                    if (!AS_Script.InCover && !AS_Script.Firing)
                    {
                        // The pistol at the hip is one-handed, so the left IK target is cleared.
                        // If the character fires out of cover while not aiming, none of the four
                        // pistol branches matches and the last placement stays.
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        CurrentGun.transform.position = PistolPlaceHip.position;
                        CurrentGun.transform.rotation = PistolPlaceHip.rotation;
                        IK_Script.leftHandObj = null;
                    }

                    //in cover normal
                    if (AS_Script.InCover && !AS_Script.Firing)
                    {
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                        // In cover the pistol eases to the cover anchor at rate 15 instead of
                        // snapping.
                        CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position, PistolPlaceCover.position,
                            Time.deltaTime * 15);
                        CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation, PistolPlaceCover.rotation,
                            Time.deltaTime * 10);
                    }

                    //in cover blind fire RHS
                    if (AS_Script.InCover && AS_Script.Firing && AS_Script.RHS)
                    {
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                        CurrentGun.transform.position = PistolPlaceBlindFire.position;
                        CurrentGun.transform.rotation = PistolPlaceBlindFire.rotation;
                    }

                    //in cover blind fire LHS
                    if (AS_Script.InCover && AS_Script.Firing && !AS_Script.RHS)
                    {
                        // Blind fire on the left side switches both hands to the gun's _L targets.
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                        CurrentGun.transform.position = PistolPlaceBlindFireLHS.position;
                        CurrentGun.transform.rotation = PistolPlaceBlindFireLHS.rotation;
                    }
                }


                //RIFLE POS
                if (CurrentSlot == 1)
                {
                    //not in cover normal
                    if (!AS_Script.InCover && !AS_Script.Firing)
                    {
                        // The rifle keeps both hands on its _R targets at the hip.
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        CurrentGun.transform.position = RiflePlaceHip.position;
                        CurrentGun.transform.rotation = RiflePlaceHip.rotation;
                    }

                    //in cover normal
                    if (AS_Script.InCover && !AS_Script.Firing)
                    {
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        // The rifle has no cover anchor of its own, so in cover it eases back to
                        // the hip anchor.
                        CurrentGun.transform.position = Vector3.Lerp(CurrentGun.transform.position, RiflePlaceHip.position,
                            Time.deltaTime * 15);
                        CurrentGun.transform.rotation = Quaternion.Lerp(CurrentGun.transform.rotation, RiflePlaceHip.rotation,
                            Time.deltaTime * 10);
                    }

                    //in cover blind fire RHS
                    if (AS_Script.InCover && AS_Script.Firing && AS_Script.RHS)
                    {
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_R;
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_R;
                        CurrentGun.transform.position = RiflePlaceBlindFire.position;
                        CurrentGun.transform.rotation = RiflePlaceBlindFire.rotation;
                    }

                    //in cover blind fire LHS
                    if (AS_Script.InCover && AS_Script.Firing && !AS_Script.RHS)
                    {
                        IK_Script.leftHandObj = CurrentGun.GetComponent<WeaponInfo>().LeftHand_L;
                        IK_Script.rightHandObj = CurrentGun.GetComponent<WeaponInfo>().RightHand_L;
                        CurrentGun.transform.position = RiflePlaceBlindFireLHS.position;
                        CurrentGun.transform.rotation = RiflePlaceBlindFireLHS.rotation;
                    }
                }
            }
        }
    }


    //weapon switch event , player can select weapon with Quick choice too, using RPC so that others can see switch too
    [PunRPC]
    public void SwitchWeapon(int changeValue)
    {
        // Switch requests that arrive while aiming are dropped. Because this is an RPC, every
        // client that receives it runs the same slot change.
        if (!AS_Script.Aiming)
        {
            // A negative step from slot 0 becomes +1, so -1 at slot 0 gives slot 1. +1 at slot 1
            // gives 2, which GunPositioning resets to 0.
            if (changeValue < 0 && CurrentSlot == 0)
            {
                changeValue = 1;
            }
            CurrentSlot += changeValue;
            anim.SetTrigger("SwitchWeapon");
        }
    }


    //enable melee colliders
    public void FistOn()
    {
        // Enables every melee collider in FistDamage. FistOff disables them again.
        foreach (GameObject fistDamage in FistDamage)
        {
            fistDamage.SetActive(true);
        }
    }


    //disable melee colliders
    public void FistOff()
    {
        foreach (GameObject fistDamage in FistDamage)
        {
            fistDamage.SetActive(false);
        }
    }


    //handles nextFire time and retricles magnitudes according to fire mode, and checks if firing
    void FireDetect()
    {
        //firing
        if (anim.GetFloat("FireFree") > .5f)
        {
            // A shot needs FireFree above 0.5 and the current time past nextFire.
            if (Time.time > CurrentGun.GetComponent<WeaponInfo>().nextFire)
            {
                if (CurrentGun.GetComponent<WeaponInfo>().AmmoLeft > 0)
                {
                    //recoil

                    //Without Photon
                    if (!GetComponent<PhotonView>())
                    {

                        firing();

                        // Each shot pushes recoil further negative. With recoilAmount 0.05, one
                        // shot from 0 gives -0.05, and GunRecoil then offsets the anchors by +0.05
                        // on x.
                        CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos -= CurrentGun.GetComponent<WeaponInfo>().recoilAmount;

                        CurrentGun.GetComponent<WeaponInfo>().BulletSpray();
                    }
                    else
                    {
                        //this function only handles bullet hits we did build pools , that means we can't instantiate any weapon
                        //shooting effect rpc for non master clients player, kind of fake effect but visually looks like original things 
                        firingPhoton();

                        //recoil
                        CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos -= CurrentGun.GetComponent<WeaponInfo>().recoilAmount;

                        CurrentGun.GetComponent<WeaponInfo>().BulletSpray();
                    }
                }

                //IF ammo is empty player cant fire and has smooth recover rate
                else
                {
                    // This recovery step is in addition to the one at the end of the method, so
                    // recoil eases back faster on an empty click.
                    CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos =
                        Mathf.SmoothDamp(CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0,
                            ref CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPosV,
                            CurrentGun.GetComponent<WeaponInfo>().recoilRecoverTime);
                }


                if (CurrentGun.GetComponent<WeaponInfo>().AmmoLeft > 0)
                {
                    // Ammo is spent only after the hit has been handled. Empty clicks also set
                    // nextFire, so with fireRate 0.1 a held trigger clicks every 0.1 s.
                    CurrentGun.GetComponent<WeaponInfo>().nextFire = Time.time + CurrentGun.GetComponent<WeaponInfo>().fireRate;
                    AudioSource.PlayClipAtPoint(CurrentGun.GetComponent<WeaponInfo>().gunShot, transform.position,
                        AudioVolume);
                    CurrentGun.GetComponent<WeaponInfo>().AmmoLeft--;
                }
                else
                {
                    CurrentGun.GetComponent<WeaponInfo>().nextFire = Time.time + CurrentGun.GetComponent<WeaponInfo>().fireRate;
                    AudioSource.PlayClipAtPoint(CurrentGun.GetComponent<WeaponInfo>().EmptyShot, transform.position, 1f);
                }
            }
        }
        else
        {
            // Letting go of the trigger resets the spray angles.
            CurrentGun.GetComponent<WeaponInfo>().XRotation = 0;
            CurrentGun.GetComponent<WeaponInfo>().YRotation = 0;
        }


        // SmoothDamp pulls recoil toward 0 over recoilRecoverTime. Its velocity lives in
        // WeaponInfo.currentRecoilZPosV, so the smoothing carries over between frames and stays
        // with each gun.
        CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos =
            Mathf.SmoothDamp(CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0,
                ref CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPosV,
                CurrentGun.GetComponent<WeaponInfo>().recoilRecoverTime);
    }

    /// <summary>
    /// Sets the local x of all eight aim and blind-fire anchors to the negated recoil value. Hip,
    /// holster and cover anchors are not moved.
    /// </summary>
    void GunRecoil()
    {
        if (CurrentGun != null)
        {
            RiflePlaceAimLHS.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            RiflePlaceAimRHS.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            PistolPlaceAimLHS.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            PistolPlaceAimRHS.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            RiflePlaceBlindFireLHS.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            RiflePlaceBlindFire.transform.localPosition = new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            PistolPlaceBlindFireLHS.transform.localPosition =
                new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
            PistolPlaceBlindFire.transform.localPosition =
                new Vector3(-CurrentGun.GetComponent<WeaponInfo>().currentRecoilZPos, 0, 0);
        }
    }

    //fire controller without photon
    void firing()
    {
        //muzzle fire
        if (hasMuzzle)
        {
            //get muzzle from pool
            GameObject muzzle = pool.GetNetworkObject2(MuzzleFlash.name, pool.poolHolder);

            //call rpc to let others see the fire 
            pool.GetComponent<PhotonView>().photonView.RPC("MuzzleRPC", PhotonTargets.All, muzzle.GetPhotonView().viewID,
                CurrentGun.GetComponent<WeaponInfo>().bulletspawn.position, CurrentGun.GetComponent<WeaponInfo>().bulletspawn.rotation);
        }

        //raycast for bullet
        Ray ray = new Ray(CurrentGun.GetComponent<WeaponInfo>().bulletspawn.position,
            CurrentGun.GetComponent<WeaponInfo>().bulletspawn.forward);
        RaycastHit hit;

        // The ray has no layer mask and no length limit, unlike the one in firingPhoton.
        if (Physics.Raycast(ray, out hit))
        {
            //vehicle hits
            if (hit.collider.GetComponent<CarHealth>())
            {
                damage = CurrentGun.GetComponent<WeaponInfo>().Damage;
                // Vehicles take the gun's base damage with no level bonus.
                hit.collider.GetComponent<CarHealth>().Takedamage(damage);
            }


            //hits ai
            if (hit.collider.GetComponent<Invector.vCharacterController.AI.vControlAICombat>())
            {
                damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                //bonus damage * lvl
                damage += damage * (GetComponent<PlayerInfo>().AttackLevel * 5) / 100;


                Invector.vDamage vDamage = new Invector.vDamage((int)damage);

                // The check is on the hit collider, but damage goes to the vControlAI on that
                // object's root.
                hit.collider.gameObject.transform.root.GetComponent<Invector.vCharacterController.AI.vControlAI>().TakeDamage(vDamage);
                Instantiate(hitEffect, hit.point, hit.transform.rotation); //for bloody bullet holes effects
                Debug.Log("Hasar Verildi");
            }

            //hit any hit box ,,, hits health scripts
            if (hit.collider.gameObject.GetComponent<Hitmark>())
            {
                // Hits on the shooter's own hitboxes are skipped.
                if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject != gameObject)
                {
                    PhotonNetwork.Instantiate(hitEffect.name, hit.point, transform.rotation, 0);
                    if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.alive)
                    {
                        //Takedamage wiith photon or without

                        if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>())
                        {
                            damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                            // The Hitmark's DamageMultiplier is added, not multiplied: Damage 20
                            // with a DamageMultiplier of 10 sends 30. The shooter's view ID goes
                            // along, or 0 without a PhotonView.
                            hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>()
                                .RPC("Takedamage", PhotonTargets.AllBuffered,
                                    damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier, GetComponent<PhotonView>() ? GetComponent<PhotonView>().viewID : 0);
                        }
                        else
                        {
                            damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                            // The local call passes only the base damage and attacker id 0.
                            hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.Takedamage(damage, 0);
                        }

                        GetComponent<UIControl>().Crosshair.GetComponent<Animator>().SetTrigger("Hit");

                        if (GetComponent<Score>())
                        {
                            // Each damaging hit adds 60 points. A kill adds 100 more below.
                            GetComponent<Score>().MyScore += 60;
                        }

                        //score add: the damage has already been taken here
                        if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.health < 1 && (!GetComponent<PhotonView>() || GetComponent<PhotonView>().isMine))
                        {
                            GetComponent<UIControl>().GotAKill();
                            if (GetComponent<Score>())
                            {
                                GetComponent<Score>().MyScore += 100;
                            }
                        }
                    }
                }
            }


            //hits any non moving object like wall , floors,ceilings
            else
            {
                // This else belongs to the Hitmark check, so a vehicle or AI collider without a
                // Hitmark also gets the wall effect and a push.
                if (hit.collider.gameObject.GetComponent<Rigidbody>() &&
                    !hit.collider.gameObject.GetComponent<Rigidbody>().isKinematic)
                {
                    // The push runs from the shooter to the hit object's pivot, not along the ray,
                    // with a fixed force of 500.
                    Vector3 dir = hit.transform.position - transform.position;
                    dir = dir.normalized;

                    hit.rigidbody.AddForce(dir * 500);
                }

                //create bullet hit wall effects
                GameObject MissBullets = Instantiate(missEffect, hit.point + hit.normal * .01f, Quaternion.LookRotation(hit.normal));

                //destroy bullets on wall after a while not to take too much RAM
                Destroy(MissBullets, missEffectDestroyTime);
            }
        }
    }

    //SEND DAMAGE FUNCTIONS
    public void doDamage(Transform sender, GameObject target, Vector3 hitPosition, int reactionId, int damage)
    {
        // Wraps the hit in a vDamage with sender, receiver, point and reaction id, and leaves it
        // to vDamageHelper.ApplyDamage to deliver to the target.
        Invector.vDamage tmpDmg = new Invector.vDamage();
        tmpDmg.receiver = target.transform;
        tmpDmg.sender = sender;
        tmpDmg.hitPosition = hitPosition;
        tmpDmg.reaction_id = reactionId;
        tmpDmg.damageValue = damage;
        Invector.vDamageHelper.ApplyDamage(target, tmpDmg);
    }


    //fire controller with photon
    void firingPhoton()
    {
        //IgnoreLayer
        if (GetComponent<PhotonView>().isMine)
        {
            // If a layer name does not exist, NameToLayer returns -1. C# then shifts by 31, so bit
            // 31 is masked instead.
            int Layer = LayerMask.NameToLayer("Player");
            int InvisibleWallzLayer = LayerMask.NameToLayer("InvisibleWall");
            int BodyPartzLayer = LayerMask.NameToLayer("BodyPart");
            int ignoreLayers = LayerMask.NameToLayer("Ignore Raycast");

            int layerMask = 1 << Layer;
            layerMask |= 1 << InvisibleWallzLayer;
            layerMask |= 1 << BodyPartzLayer;
            layerMask |= 1 << ignoreLayers;
            // After inversion the ray hits every layer except Player, InvisibleWall, BodyPart and
            // Ignore Raycast.
            layerMask = ~layerMask;
            
            if (hasMuzzle)
            {
                //get muzzle from pool
                GameObject muzzle = pool.GetNetworkObject2(MuzzleFlash.name, pool.poolHolder);


                //call rpc to show others
                pool.GetComponent<PhotonView>().photonView.RPC("MuzzleRPC", PhotonTargets.All, muzzle.GetPhotonView().viewID,
                    CurrentGun.GetComponent<WeaponInfo>().bulletspawn.position, CurrentGun.GetComponent<WeaponInfo>().bulletspawn.rotation);
            }

            //raycast for bullet
            Ray ray = new Ray(CurrentGun.GetComponent<WeaponInfo>().bulletspawn.position,
                CurrentGun.GetComponent<WeaponInfo>().bulletspawn.forward);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, Mathf.Infinity,layerMask))
            {
                //hits ai
                if (hit.collider.GetComponent<Invector.vCharacterController.AI.vControlAICombat>())
                {
                    // Online AI hits use the base damage with no AttackLevel bonus, and reaction
                    // id 0.
                    damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                    doDamage(this.transform, hit.collider.gameObject, hit.point, 0, (int)damage);

                    // Records this character as the attacker on the hit object's
                    // vHealthController.
                    hit.collider.gameObject.GetComponent<Invector.vHealthController>().Attacker = this.gameObject;

                    //we are using same bullet holes in other components so on ai

                    PhotonNetwork.Instantiate(hitEffect.name, hit.point, hit.transform.rotation, 0);
                    // An AI hit ends here, so it skips the trip mine, vehicle, Hitmark and wall
                    // handling.
                    return;
                }
                
                //TripMine DETECT
                if (hit.collider.GetComponent<TripMineDetect>())
                {
                    // A fresh view ID is allocated and sent with the buffered explosion RPC so
                    // every client can use the same ID.
                    hit.collider.GetComponent<PhotonView>().RPC("EmitExplosion",PhotonTargets.AllBuffered, PhotonNetwork.AllocateViewID());
                }

                //vehicle hits
                if (hit.collider.GetComponent<CarHealth>())
                {
                    damage = CurrentGun.GetComponent<WeaponInfo>().Damage;
                    // Vehicle damage goes to all clients through the vehicle's own PhotonView.
                    hit.collider.GetComponent<PhotonView>().RPC("Takedamage", PhotonTargets.AllBuffered, damage);
                }
                
                
                
                //hit any hit box ,,, hits health scripts
                if (hit.collider.gameObject.GetComponent<Hitmark>())
                {
                    if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject != gameObject)
                    {
                        PhotonNetwork.Instantiate(hitEffect.name, hit.point, transform.rotation, 0); //bloody bullet hole effect

                        //if enemy has health
                        if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.alive)
                        {
                            //Takedamage wiith photon or without

                            if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>())
                            {
                                damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                                // This path runs only with a PhotonView present, so the shooter's
                                // view ID is sent directly.
                                hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<PhotonView>()
                                    .RPC("Takedamage", PhotonTargets.AllBuffered,
                                        damage + hit.collider.gameObject.GetComponent<Hitmark>().DamageMultiplier,
                                        GetComponent<PhotonView>().viewID);
                            }
                            else
                            {
                                damage = CurrentGun.GetComponent<WeaponInfo>().Damage;


                                hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.Takedamage(damage, 0);
                            }

                            //hit UI marker
                            GetComponent<UIControl>().Crosshair.GetComponent<Animator>().SetTrigger("Hit");


                            //score add, got a kill: the RPC above has already taken the damage here
                            if (hit.collider.gameObject.GetComponent<Hitmark>().HealthScript.health < 1 && GetComponent<PhotonView>().isMine)
                            {
                                // An online kill only triggers the UI kill call. No score is added
                                // on this path.
                                GetComponent<UIControl>().GotAKill();
                            }
                        }
                    }
                }
             

                //hits any non moving object like wall , floors,ceilings
                else
                {
                    // Any Rigidbody is pushed here, kinematic ones included, unlike the offline
                    // path.
                    if (hit.collider.gameObject.GetComponent<Rigidbody>())
                    {
                        Vector3 dir = hit.transform.position - transform.position;
                        dir = dir.normalized;

                        hit.rigidbody.AddForce(dir * 500);
                    }

                    //effect on wall
                    GameObject BulletHoleMiss = pool.GetNetworkObject(missEffect.name, pool.poolHolder);

                    // The pooled hole's view ID is sent, so every client places that same pooled
                    // object at the hit point, facing along the surface normal.
                    pool.GetComponent<PhotonView>().photonView.RPC("BulletRPC", PhotonTargets.All, BulletHoleMiss.GetPhotonView().viewID,
                        hit.point + hit.normal * .01f, Quaternion.LookRotation(hit.normal));
                }
            }
        }
    }
}
