/*
 * Handles gaze-based aiming for a VR camera. Each frame a ray goes through the centre of this
 * camera's view. When the gaze rests on a target, the player's gun zooms first and then fires
 * every fireTimer seconds. Looking at anything else hides the two fire-timer indicators. After
 * zoomOutTimer seconds of that, GunZoom is called again and shouldZoom is cleared. Start must run
 * before Update, because Update uses the camera and the GunHanddle that Start fetches from player.
 */
using UnityEngine;

public class VR_RaycastingControl : MonoBehaviour 
{
	public GameObject player;
	private Camera camera;
	private Ray ray;
	private RaycastHit hit;
	private string RaycastIsHitting;
	public bool leftCamera;
	public bool rightCamera;
	private GunHanddle gunHanddle;
	public float fireTimer = 0.5f;
	public float zoomOutTimer = 4f;

	/// <summary>
	/// Static, so it is shared by every instance. Start and GunFire set FPSInputController.firstFire
	/// instead, which startDecreasingHealth waits for.
	/// </summary>
	public static bool firstFire;

	public bool shouldZoom;
	public bool shouldFire;

	public VRCamera FPSMainVRcamera;



	public GameObject LeftFireTimer;
	public GameObject RightFireTimer;
	// Use this for initialization
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		camera = GetComponent<Camera>();
		gunHanddle = player.GetComponent<GunHanddle>();
		FPSInputController.firstFire =false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = camera.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0.0F));
		if(Physics.Raycast(ray,out hit))
		{
			// && binds tighter than ||, so this matches any root tagged EnemyRoot, or a root
			// tagged Metal that is named Threat.
			if(hit.transform.root.gameObject.tag =="EnemyRoot" || hit.transform.root.gameObject.tag =="Metal" && hit.transform.root.gameObject.name=="Threat")
			{
				if(!shouldZoom)
				{	
						shouldZoom = true;
						fireTimer = 0.5f;
						zoomOutTimer = 4f;
						GunZoom ();
						return;
				}
			}
			if(hit.transform.root.gameObject.tag =="EnemyRoot" || hit.transform.root.gameObject.tag =="Metal" && hit.transform.root.gameObject.name=="Threat")
			{
				if(shouldZoom)
				{
					LeftFireTimer.SetActive(true);
					RightFireTimer.SetActive(true);
					// Counts down while the gaze stays on the target; GunFire resets it to 0.5, so
					// holding the gaze fires about twice a second.
					fireTimer -=Time.deltaTime;
					if(fireTimer <= 0)
					{
						GunFire();
					}
					return;
				}
			}

			// Reached only when the hit is not a target, because both target branches above
			// return. For example, with zoomOutTimer at 4, four seconds of looking away undo the
			// zoom.
			if(hit.transform.root.gameObject.tag !="EnemyRoot"  || hit.transform.root.gameObject.tag =="Metal" && hit.transform.root.gameObject.name=="Threat")
			{
				LeftFireTimer.SetActive(false);
				RightFireTimer.SetActive(false);
				fireTimer = 0.5f;
				if(zoomOutTimer>0)
				{
					zoomOutTimer -=Time.deltaTime;
				}
				if(zoomOutTimer<=0 && shouldZoom)
				{	
						GunZoom ();
						shouldZoom =false;
				}
			}
			else if(hit.transform.root.gameObject.tag =="EnemyRoot" || hit.transform.root.gameObject.tag =="Metal" && hit.transform.root.gameObject.name=="Threat")
			{
				if(shouldZoom)
				{
					LeftFireTimer.SetActive(true);
					RightFireTimer.SetActive(true);
					zoomOutTimer = 4f;
				}
			}
		}
		else
		{
			// A ray that hits nothing only hides the indicators; the zoom-out countdown does not
			// advance.
			LeftFireTimer.SetActive(false);
			RightFireTimer.SetActive(false);
		}
	}


	void OnGUI()
	{
		if(rightCamera)
		{
			GUI.Label(new Rect(Screen.width * 0.75f,Screen.height * 0.5f,Screen.height * 0.5f,Screen.height * 0.5f),""+RaycastIsHitting);
		}
		else if(leftCamera)
		{
			GUI.Label(new Rect(Screen.width * 0.25f,Screen.height * 0.5f,Screen.height * 0.5f,Screen.height * 0.5f),""+RaycastIsHitting);
		}
	}

	void GunZoom()
	{	
		gunHanddle.Zoom();
	}

	void GunFire()
	{	

		gunHanddle.Shoot();
		fireTimer = 0.5f;
		FPSInputController.firstFire = true;
		if(GameObject.Find("ImpFunctions"))
			GameObject.Find("ImpFunctions").transform.SendMessage("FirstFireDone",SendMessageOptions.DontRequireReceiver);
	}

	void EnableVR()
	{
		FPSMainVRcamera.enabled = true;
	}

	void DisableVR()
	{
		FPSMainVRcamera.enabled = false;
	}
}
