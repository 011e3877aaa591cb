using ControlFreak2;
using UnityEngine;

/// <summary>
/// A ladder trigger. Starter triggers begin a climb when Interact is pressed, and the other
/// triggers end the climb on entry.
/// </summary>
public class LaddeTriggers : MonoBehaviour
{
    public bool Starter = false;
    public Transform LadderPos;

	// Use this for initialization
	void Start ()
    {

    }

    /// <summary>
    /// The collider must carry a Hitmark whose HealthScript object has a LadderControl and an
    /// Animator. A missing one throws.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        // Only the local or owned character reacts. Remote copies get their ladder state some
        // other way.
        if (!other.GetComponent<PhotonView>())
        {
            //It check first 3 lines
            //Two lines at the bottom of the  ladder and one top line.
            //If the character hits first collider it is going to warn the character to climb ladder.
            //If the character hits at last collider it get out from the ladder
            if (Starter == true && other.gameObject.GetComponent<Hitmark>() && CF2Input.GetButtonDown("Interact") == true)
            {
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().LadderPos = LadderPos;
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing = true;
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<Animator>().SetTrigger("LadderStart");

            }
        }

        else if (other.GetComponent<PhotonView>().isMine)
        {
            //It check first 3 lines
            //Two lines at the bottom of the  ladder and one top line.
            //If the character hits first collider it is going to warn the character to climb ladder.
            //If the character hits at last collider it get out from the ladder
            if (Starter == true && other.gameObject.GetComponent<Hitmark>() && CF2Input.GetButtonDown("Interact") == true)
            {
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().LadderPos = LadderPos;
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing = true;
                other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<Animator>().SetTrigger("LadderStart");

            }
        }
    }

    /// <summary>
    /// Exit fires only if the character is already climbing. Walking through the top trigger
    /// without climbing has no effect.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (!other.GetComponent<PhotonView>())
        {

            if (Starter == false && other.gameObject.GetComponent<Hitmark>()) 
            {
                //It is being checkd for last line
                if (other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing == true)
                {
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing = false;
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<Animator>().SetTrigger("LadderExit");
                    // LadderPos is cleared after the exit trigger so LadderControl stops snapping
                    // to this ladder.
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().LadderPos = null;
                }
            }
        }

        else if (other.GetComponent<PhotonView>().isMine)
        {
            if (Starter == false && other.gameObject.GetComponent<Hitmark>())
            {
                //It is being checkd for last line
                if (other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing == true)
                {
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().isClimbing = false;
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<Animator>().SetTrigger("LadderExit");
                    other.gameObject.GetComponent<Hitmark>().HealthScript.gameObject.GetComponent<LadderControl>().LadderPos = null;
                }
            }
        }
    }

}
