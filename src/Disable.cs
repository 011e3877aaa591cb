/*
 * Each call to ButtonBas switches the SleekRender post-process on the assigned camera to the
 * opposite state and logs which way it went.
 */
using UnityEngine;
using SleekRender;
public class Disable : MonoBehaviour {
	public GameObject Cam;

	public void ButtonBas()
	{
		if(Cam.GetComponent<SleekRenderPostProcess>().enabled)
		{
			Debug.Log("Kapatiliyor.");
			Cam.GetComponent<SleekRenderPostProcess>().enabled = false;
		}
		else
		{
			Debug.Log("Aciliyor.");
			Cam.GetComponent<SleekRenderPostProcess>().enabled = true;
		}
	}

}
