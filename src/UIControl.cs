/*
 * Drives a player's HUD every frame from its health, skill, weapon and animation components. It
 * shows health and skill uses, which weapon icon is lit, zero-padded ammo and magazine counts, and
 * a crosshair that widens while firing. GotAKill shows a kill notice with a sound for 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIControl : MonoBehaviour
{
    private AnimStates AS_Script;
    private Health health;
    private WeaponControl WPC;
    private SkillsSystem Skill_System;
    public Transform Crosshair;
    public GameObject Kill;
    public AudioSource AudioSFX;

    [Header("WeaponUI")]
    public RawImage Rifle;
    public RawImage Pistol;

    [Header("Class UI")]
    public GameObject MyClassSkill;

   

    [Header("UI AudioClips")]
    public AudioClip GotKill;

    public Text HealthText;
    public Text Ammo;
    public Text Magazine;

    public Text SkillLeft;

    void Awake()
    {
        AS_Script = GetComponent<AnimStates>();
        health = GetComponent<Health>();
        WPC = GetComponent<WeaponControl>();
        Skill_System = GetComponent<SkillsSystem>();

    }

    void Start()
    {
        MyClassSkill.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {
        // Health is truncated, not rounded, so 73.9 shows as 73%.
        HealthText.text = (int)health.health + "%";
        SkillLeft.text = Skill_System.timesLeft.ToString();

        // Slot 0 lights the pistol icon, and any other slot lights the rifle.
        if (WPC.CurrentSlot == 0)
        {
            Pistol.enabled = true;
            Rifle.enabled = false;
        }
        else
        {
            Pistol.enabled = false;
            Rifle.enabled = true;

        }



        if (WPC.CurrentGun != null)
        {
            // Counts from 0 to 9 get a leading zero, e.g. 7 becomes 07, while 10 and above and
            // negative values print as they are. While no gun is held, nothing changes and the
            // last counts stay on screen.
            if (WPC.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft >= 10)
            {
                Ammo.text = WPC.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft.ToString();
            }
            else
                if (WPC.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft < 0)
            {
                Ammo.text = WPC.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft.ToString();
            }
            else
            {
                Ammo.text = "0" + WPC.CurrentGun.GetComponent<WeaponInfo>().AmmoLeft.ToString();
            }

            if (WPC.CurrentGun.GetComponent<WeaponInfo>().megazine >= 10)
            {
                Magazine.text = WPC.CurrentGun.GetComponent<WeaponInfo>().megazine.ToString();
            }
            else
                if (WPC.CurrentGun.GetComponent<WeaponInfo>().megazine < 0)
            {
                Magazine.text = WPC.CurrentGun.GetComponent<WeaponInfo>().megazine.ToString();
            }
            else
            {
                Magazine.text = "0" + WPC.CurrentGun.GetComponent<WeaponInfo>().megazine.ToString();
            }

        }


        if (AS_Script.Aiming)
        {
            Crosshair.gameObject.SetActive(true);

            if (AS_Script.Firing)
            {

                // Growth and shrinking happen per frame, so their speed follows the frame rate.
                // The check comes before each step, so the scale can pass 1.2617 by up to 0.01 and
                // drop below 0.7617 by up to 0.03. Leaving aim resets it to the resting 0.7617.
                if (Crosshair.transform.localScale.x <= 1.26171565f)
                {
                   
                    Crosshair.transform.localScale += new Vector3(0.01f, 0.01f, 0.01f);
                }

            }
            else
            {
                if (Crosshair.transform.localScale.x >= 0.76171565f)
                {
                    Crosshair.transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
                }
            }
        }
        else
        {
            Crosshair.gameObject.SetActive(false);
            Crosshair.transform.localScale = new Vector3(0.76171565f, 0.76171565f, 0.76171565f);
           
        }
    }

      /// <summary>
      /// Each call starts its own 1.5 second timer, so after a second kill soon after the first,
      /// the notice is hidden when the first timer ends.
      /// </summary>
      public void GotAKill()
	{
		Kill.SetActive(true);
        AudioSFX.PlayOneShot(GotKill);
        StartCoroutine(LateCall());
	}

	IEnumerator LateCall()
    
	{

      

        yield return new WaitForSeconds(1.5f);
		Kill.SetActive(false);

    }
}
