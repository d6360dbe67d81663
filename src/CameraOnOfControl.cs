/*
 * Cycles three camera views on a button: the front camera with the inside view, the front camera
 * moved to a fixed pose, then the back camera. Each frame, the inside view is hidden once the
 * static barrier-collision flag is set.
 */
using UnityEngine;

public class CameraOnOfControl : MonoBehaviour 
	{
	public GameObject CameraFront;
	public GameObject CameraBack;
	public GameObject InsideView;
	/// <summary>
	/// Press count; the third press resets it to 0, so presses cycle 1, 2, 3.
	/// </summary>
	int Counter;
	
	void Start () {
		CameraFront.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		if (ExplosionParticleAffect.IsBarrierCollide == true) 
		{
			InsideView.SetActive (false);
		}
	}
	
	public void PressCameraButton()
	{
		Counter++;
		if (Counter == 1) 
		{
			CameraFront.GetComponent<Animator>().SetBool("IsCamera", false);
			CameraFront.GetComponent<Camera>().enabled = true;
			CameraFront.SetActive (true);
			CameraBack.SetActive (false);
			InsideView.SetActive (true);
		}

		if (Counter == 2) 
		{

			InsideView.SetActive (false);
			CameraFront.GetComponent<Animator>().SetBool("IsCamera", true);
			CameraFront.transform.position = new Vector3(2.99f, 2.76f, -4.36f);
			CameraFront.transform.rotation = Quaternion.Euler(6.3f, 340f, 0.001f);

		}
		if (Counter == 3) 
		{
			Counter = 0;
			CameraFront.SetActive (false);
			CameraBack.SetActive (true);
		}
	}
}
