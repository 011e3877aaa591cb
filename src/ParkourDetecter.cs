/*
 * Casts short forward rays from child transforms to track ground and parkour state. GroundedCheck
 * runs every frame: it sets PJump, Sliding and AnimStates.Falling, and the animator's Slide bool
 * that InputControl reads before turning the body. Parkour runs only on the frame Climb is
 * pressed, and sets PLow, PHigh and PDense when the low, top and dense rays hit a collider tagged
 * Parkour. On every other frame the three flags are cleared, so each stays true for a single frame
 * only.
 */
using ControlFreak2;
using UnityEngine;

public class ParkourDetecter : MonoBehaviour
{
    AnimStates AS_S;
    [Header("Parkour Stuffs")]
    public bool PHigh = false; //High for climbing higher obstacles!
    public bool PLow = false; //Low for climbing lower obstacles!
    public bool PDense = false; //Dense for climbing dense(little) obstacles!
    public bool PJump = false; //Jump for climbing ... you know this is jump i will not say more!
    public bool Sliding = false; 
    public Transform ParkourDetector;
    public Transform ParkourDetectorTop; //Transform for top detecter
    public Transform ParkourDetectorDense; //Transform for dense detecter
    public Transform ParkourDetectorJump; //Transform for jump detecter
    /// <summary>
    /// Shared length for the low, top and dense rays, so all three only see obstacles within 0.4
    /// units by default.
    /// </summary>
    public float prkrdtector = 0.4f; //ray length

    
    Animator anim;
    // Use this for initialization
    void Start ()
    {
        AS_S = GetComponent<AnimStates>();
        anim = GetComponent<Animator>();
	}
	
	//Here we go!
	void Update ()
    {
        GroundedCheck();
        if (CF2Input.GetButtonDown("Climb"))
            Parkour();
        else
        {
            PLow = false;
            PHigh = false;
            PDense = false;
        }
    }

    void GroundedCheck()
    {
        bool isGrounded = false;
        // Grounded means this ray hits anything within 1 unit. The direction comes from
        // ParkourDetectorJump's forward, so that transform's facing decides what counts as ground.
        Ray ray = new Ray(ParkourDetectorJump.position, ParkourDetectorJump.forward);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 1f))
        {
            isGrounded = true;
            PJump = true;

            // On a Slide-tagged surface, the body is eased toward the surface object's rotation by
            // deltaTime × 5 each frame, about 8% per frame at 60 fps.
            if (hit.collider.tag =="Slide")
            {
                transform.rotation = Quaternion.Lerp(transform.rotation, hit.transform.rotation, Time.deltaTime * 5);
                Sliding = true;
            }
            else
            {
                Sliding = false;
            }
        }
        else
        {
            isGrounded = false;
            PJump = false;
            Sliding = false;
        }

        AS_S.Falling = !isGrounded;
        anim.SetBool("Slide", Sliding);
    }

    public void Parkour()
    {
        //Low Ray
        Ray ParkourState_Low = new Ray(ParkourDetector.position, ParkourDetector.forward);
        RaycastHit hit_Low;
        //Top Ray
        Ray ParkourState_Top = new Ray(ParkourDetectorTop.position, ParkourDetectorTop.forward);
        RaycastHit hit_Top;
        //Dense Ray
        Ray ParkourState_Dense = new Ray(ParkourDetectorDense.position, ParkourDetectorDense.forward);
        // Each ray is judged on its own, and a hit on a collider without the Parkour tag counts
        // the same as a miss.
        if ((Physics.Raycast(ParkourState_Low, out hit_Low, prkrdtector)))
        {
            if (hit_Low.collider.gameObject.tag == "Parkour")
            {
                PLow = true;
            }
            else 
            {
                PLow = false; 
            }
        }
        else
        {
            PLow = false;
        }
        if ((Physics.Raycast(ParkourState_Top, out hit_Top, prkrdtector)))
        {
            if (hit_Top.collider.gameObject.tag == "Parkour")
            {
                PHigh = true;
            }
            else 
            {
                PHigh = false; 
            }
        }
        else
        {
            PHigh = false;
        }
        RaycastHit denseHit;
        if ((Physics.Raycast(ParkourState_Dense, out denseHit, prkrdtector)))
        {
            if (denseHit.collider.gameObject.tag == "Parkour")
            {
                PDense = true;
            }
            else 
            {
                PDense = false; 
            }
        }
        else
        {
            PDense = false;
        }
    }
}
