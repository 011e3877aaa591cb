/*
 * Runs the cover mechanic for a character that is either not networked or owned by this client.
 * Each frame it casts forward from CoverDetector on CastLayer, and when the TakeCover button is
 * pressed it toggles Cover. While in cover it probes up, left and right to set CoverFull,
 * CoverOutLeft and CoverOutRight, and turns the character to face the hit surface. Entering or
 * leaving cover is caught once through wasInCover, which fires the StartCover or ExitCover trigger
 * directly, or through buffered RPCs when a PhotonView exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ControlFreak2;

public class CoverSystemControl : MonoBehaviour //scripti sadece cazibe modeli karaktere sürükledim
{

    public TouchJoystick Joystick; //touch joystick input blok

    public CameraRig rig; //kamera ref

    public Animator anim; //karakter animatör ref
    AnimStates AS_Script; //disaridaki animator parametre scripti
    bool wasInCover; //cover da mıyız output buna göre çalışıyor

    public LayerMask CastLayer;

    [Header("Cover Stuffs")]
    public bool CloseCall; //yakın mesafedekei objeyi covera bastigimizda o objenin merkezine dogru ilerleme
    public bool Cover; //cover
    public bool CoverFull; //cover fulmü değilmi yukarda engel
    public bool CoverOutLeft; //solda engel
    public bool CoverOutRight; //sağda engel
    public bool BlindFire; //rastgele ateş

    float cvrddetectordefault; //rijit coverdetect mes
    public Transform CoverDetector; //merkez ray var ordan
    public Transform CoverDetectorLeft; //sola var
    public Transform CoverDetectorRight; //sağa var
    public Transform CoverDetectorUp; // yukarı var
    public float cvrdtector = 4; //cover raycast mesafesi
    float cvrdtectorSprint = 5; //sprintteyken
    public float cvrdCloseDist = 2; //yakın mesafe covera girme mesafe farkı

    bool doneSlidin; //bir kez sprintte kapanıp içeri giriyoruz diye basit bir kontrol

    void Start()
    {
        if(anim == null)
        anim = GetComponent<Animator>();
        AS_Script = GetComponent<AnimStates>();
        // Keeps the inspector range so the sprint range can be swapped back each frame.
        cvrddetectordefault = cvrdtector;
        rig = FindObjectOfType<CameraRig>();
        Joystick = FindObjectOfType<TouchJoystick>();

    }

    void Update()
    {
        // Only the owner, or an object with no PhotonView, drives the shared on-screen joystick,
        // whose vertical axis is locked while in cover.
        if (!GetComponent<PhotonView>() || GetComponent<PhotonView>().isMine)
        {
            if (Cover)
            {
                Joystick.config.blockY = true;
            }
            else
                Joystick.config.blockY = false;
        }
            
        // The two branches do the same work: with no PhotonView the animator triggers are set
        // here, and for the owner they go out as RPCs. Copies owned by other clients run neither
        // branch and get cover animation only through those RPCs.
        if(!GetComponent<PhotonView>())
        {
            if (GetComponent<Health>().alive)
                CoverInput();
            else
                Cover = false;

            AS_Script.InCover = Cover;

            if (Cover)
            {
                // These exits run before CoverSystem, so it sees the dropped Cover in the same
                // frame and clears the side flags.
                if (anim.GetFloat("ParkourState") > 0.8f)
                    Cover = false;
                if (AS_Script.Sprint && AS_Script.Speed < 0)
                    Cover = false;

                CoverSystem();
            }

            else if (!Cover)
            {
                CoverFull = false;

            }

            // wasInCover makes each trigger fire once per change instead of every frame.
            if (Cover && wasInCover == false)
            {
                wasInCover = true;
                anim.SetTrigger("StartCover");
            }
            if (!Cover && wasInCover == true)
            {
                wasInCover = false;
                // If cover ended because ParkourState rose above 0.8, ExitCover is skipped, but
                // wasInCover is still cleared.
                if (anim.GetFloat("ParkourState") < 0.1)
                    anim.SetTrigger("ExitCover");
            }

            // Example: with the default 4 and the sprint value 5, sprinting forward before any
            // slide lets the ray reach 5 units.
            if (AS_Script.Speed > 0 && AS_Script.Sprint && !doneSlidin)
            {
                cvrdtector = cvrdtectorSprint;
            }
            else
            {
                cvrdtector = cvrddetectordefault;
            }

            // After a close entry the range stays at the default until Cover ends and doneSlidin
            // is cleared below.
            if (CloseCall)
                doneSlidin = true;

            if (!Cover)
                doneSlidin = false;

            anim.SetBool("CloseCCall", CloseCall);
            anim.SetBool("CoverFull", CoverFull);
        }
        else
            if (GetComponent<PhotonView>().isMine)
            {
            if (GetComponent<Health>().alive)
                CoverInput();
            else
                Cover = false;

            AS_Script.InCover = Cover;

            if (Cover)
            {
                if (anim.GetFloat("ParkourState") > 0.8f)
                    Cover = false;
                if (AS_Script.Sprint && AS_Script.Speed < 0)
                    Cover = false;

                CoverSystem();
            }

            else if (!Cover)
            {
                CoverFull = false;

            }

            if (Cover && wasInCover == false)
            {
                wasInCover = true;
                // AllBuffered also replays the trigger to clients that join later.
                GetComponent<PhotonView>().RPC("SlideToCover", PhotonTargets.AllBuffered);
            }
            if (!Cover && wasInCover == true)
            {
                wasInCover = false;
                if (anim.GetFloat("ParkourState") < 0.1)
                    GetComponent<PhotonView>().RPC("GetOutOfCover", PhotonTargets.AllBuffered);
            }

            if (AS_Script.Speed > 0 && AS_Script.Sprint && !doneSlidin)
            {
                cvrdtector = cvrdtectorSprint;
            }
            else
            {
                cvrdtector = cvrddetectordefault;
            }

            if (CloseCall)
                doneSlidin = true;

            if (!Cover)
            {
                doneSlidin = false;
                // Only the networked owner branch resets the camera shoulder on leaving cover.
                rig.shoulder = CameraRig.Shoulder.Right;
            }


            

            anim.SetBool("CloseCCall", CloseCall);
            anim.SetBool("CoverFull", CoverFull);
        }

    }

    void CoverInput()
    {
        Ray ray = new Ray(CoverDetector.position, transform.forward);
        RaycastHit hit;
            if (Physics.Raycast(ray, out hit, cvrdtector, CastLayer))
        {
            if (CF2Input.GetButtonDown("TakeCover"))
            {
                // Squared distances avoid a square root. Example: with cvrdCloseDist 2 the limit
                // is 4, so a hit 1.5 units from the character's position gives 2.25 and sets
                // CloseCall.
                if (((transform.position - hit.point).sqrMagnitude) > (cvrdCloseDist * cvrdCloseDist))
                {
                    CloseCall = false;
                } else
                    CloseCall = true;


                // Because TakeCover toggles, pressing again while the ray still hits leaves cover.
                TakeCover();

            }
        }

        else
        {
            // A missed ray drops cover whether or not the button is pressed, so moving away from
            // the surface ends cover.
            CloseCall = false;
            Cover = false;
        }
        Debug.DrawRay(hit.point, CoverDetector.forward * -1, Color.blue);

        // Cover can only be true here when the ray hit this frame, so the negated normal points
        // into the surface. A new one-step coroutine starts every frame.
        if (Cover)
            StartCoroutine(CoverSetup(hit.normal.normalized * -1));
    }
    [PunRPC]
    void SlideToCover()
    {
        anim.SetTrigger("StartCover");
    }
    [PunRPC]
    void GetOutOfCover()
    {
        anim.SetTrigger("ExitCover");
    }
    /// <summary>
    /// The side and up probes use cvrdCloseDist and no layer mask, unlike CastLayer in CoverInput.
    /// A side flag is true when its probe finds nothing in range.
    /// </summary>
    void CoverSystem()
    {
        Ray rayLeft = new Ray(CoverDetectorLeft.position, transform.forward);
        RaycastHit hitLeft;
        Ray rayRight = new Ray(CoverDetectorRight.position, transform.forward);
        RaycastHit hitRight;
        Ray rayUp = new Ray(CoverDetectorUp.position, transform.forward);
        RaycastHit hitUp;

        if (Physics.Raycast(rayUp, out hitUp, cvrdCloseDist))
        {
            CoverFull = true;
        } else
            CoverFull = false;

        if (Cover) {

            if (Physics.Raycast(rayLeft, out hitLeft, cvrdCloseDist))
            {
                CoverOutLeft = false;
            } else CoverOutLeft = true;
            if (Physics.Raycast(rayRight, out hitRight, cvrdCloseDist))
            {
                CoverOutRight = false;
            } else CoverOutRight = true;
        } else
        {
            CoverOutLeft = false;
            CoverOutRight = false;
        }




    }

    /// <summary>
    /// Applies one rotation step and ends after one frame, so steady turning comes from CoverInput
    /// restarting it each frame. A factor of 8 times deltaTime at 60 fps moves about 13% of the
    /// remaining angle per step. Aiming skips the turn.
    /// </summary>
    IEnumerator CoverSetup(Vector3 TargetDirection)
    {

        if (Cover == false)
            yield break;

        Debug.Log("Cover Rotation towards object");


        Quaternion targetRot = Quaternion.LookRotation(TargetDirection, transform.up);

        if (Cover == false)
            yield break;

        if (AS_Script.Aiming)
            yield break;

        Quaternion newRot = Quaternion.Lerp(transform.rotation, targetRot, 8 * Time.deltaTime);
        transform.rotation = newRot;

        yield return null;
    }
    [PunRPC]
    public void TakeCover()
    {
        // Toggles rather than sets, so a call both enters and leaves cover.
        Cover = !Cover;


    }

    public void DonePSlidin()
    {
        // Keeps the detection range at its default until Cover ends.
        doneSlidin = true;
    }
}
