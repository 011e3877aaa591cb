using UnityEngine;

//Movement and combat states of the player, written into its Animator every frame
public class AnimStates : MonoBehaviour
{
    public float Speed;
    public float Direction;
    public float Turn;
    public bool Sprint;
    public bool Aiming;
    public bool Firing;
    public bool Fighting;
    public bool Scoped;
    public bool InCover;
    public bool RHS = true;     //right hand shoulder side
    public bool ToggleRun;
    public bool Aggressive;
    public bool Taunting;
    public bool Falling;

    Animator anim;
    ParkourDetecter parkour;

    void Awake()
    {
        anim = GetComponent<Animator>();
        parkour = GetComponent<ParkourDetecter>();
    }

    void Update()
    {
        anim.SetFloat("Speed", Speed);
        anim.SetFloat("Direction", Direction);
        anim.SetFloat("Turn", Turn);
        anim.SetBool("Sprint", Sprint);
        anim.SetBool("Aiming", Aiming);
        anim.SetBool("Firing", Firing);
        anim.SetBool("Fighting", Fighting);
        anim.SetBool("Scoped", Scoped);
        anim.SetBool("InCover", InCover);
        anim.SetBool("RHS", RHS);
        anim.SetBool("ToggleRun", ToggleRun);
        anim.SetBool("Aggressive", Aggressive);
        anim.SetBool("Taunt", Taunting);
        anim.SetBool("Falling", Falling);

        //the parkour animations start from these and set the ParkourState curve
        anim.SetBool("PLow", parkour.PLow);
        anim.SetBool("PHigh", parkour.PHigh);
        anim.SetBool("PDense", parkour.PDense);
        anim.SetBool("PJump", parkour.PJump);

        //the firing layer of the controller would give this; WeaponControl fires while it is above 0.5
        anim.SetFloat("FireFree", Firing ? 1 : 0);
    }
}
