using UnityEngine;

//Settings and ammo of one gun; WeaponControl fires it
public class WeaponInfo : MonoBehaviour
{
    //IK targets for the hands, right and left shoulder poses
    [HeaderAttribute("Hands")]
    public Transform LeftHand_R;
    public Transform RightHand_R;
    public Transform LeftHand_L;
    public Transform RightHand_L;

    //bullets leave from here, along its forward
    public Transform bulletspawn;

    [HeaderAttribute("Fire")]
    public float Damage = 20;
    public float fireRate = 0.1f;
    public float nextFire;
    public bool hasScope;
    public AudioClip gunShot;
    public AudioClip EmptyShot;

    [HeaderAttribute("Ammo")]
    public int AmmoLeft = 30;       //rounds in the clip
    public int megazine = 90;       //reserve
    public int maxmegazine = 90;    //reserve cap

    [HeaderAttribute("Recoil")]
    public float recoilAmount = 0.05f;
    public float recoilRecoverTime = 0.2f;
    public float currentRecoilZPos;
    public float currentRecoilZPosV;

    //spray of the current burst in degrees, WeaponControl zeroes them when fire is released
    public float XRotation;
    public float YRotation;

    const float SprayStep = 0.5f;
    const float MaxSpray = 4f;

    int clipSize;
    Quaternion spawnRotation;
    bool ready;
    bool equipped;

    void Awake()
    {
        Ready();
    }

    //The clip size is the AmmoLeft the gun started with
    void Ready()
    {
        if (ready)
            return;
        ready = true;
        clipSize = AmmoLeft;
        spawnRotation = bulletspawn.localRotation;
    }

    void Update()
    {
        Ready();

        //the first frame in hand fills up as a respawn does, so the ammo level counts from the first life
        if (!equipped)
        {
            equipped = true;
            YetenekGetir();
        }

        //empty clip refills from the reserve
        if (AmmoLeft == 0 && megazine > 0)
        {
            int rounds = Mathf.Min(clipSize, megazine);
            AmmoLeft += rounds;
            megazine -= rounds;
        }

        bulletspawn.localRotation = spawnRotation * Quaternion.Euler(XRotation, YRotation, 0);
    }

    //Spreads the next shot: the muzzle climbs and drifts sideways
    public void BulletSpray()
    {
        Ready();
        XRotation = Mathf.Clamp(XRotation - Random.Range(0f, SprayStep), -MaxSpray, MaxSpray);
        YRotation = Mathf.Clamp(YRotation + Random.Range(-SprayStep, SprayStep), -MaxSpray, MaxSpray);
        bulletspawn.localRotation = spawnRotation * Quaternion.Euler(XRotation, YRotation, 0);
    }

    //One round a call into the reserve, while standing at an ammo station
    public void Restock()
    {
        if (megazine < maxmegazine)
            megazine++;
    }

    //Refill for a respawn: full clip, reserve plus 10% a PlayerInfo.AmmoLevel
    public void YetenekGetir()
    {
        Ready();
        AmmoLeft = clipSize;
        megazine = maxmegazine + maxmegazine * transform.root.GetComponent<PlayerInfo>().AmmoLevel * 10 / 100;
    }
}
