// Replacement for the third-party sniper weapon script that the Player carries, written from its
// callers (VR_RaycastingControl): it zooms the gaze camera and shoots what that camera looks at.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public float zoomedFieldOfView = 20;
	float normalFieldOfView;
	bool zoomed;

	Camera gazeCamera { get { return GetComponentsInChildren<Camera>()[0]; } }

	// Toggles between the normal field of view and the narrow one.
	public void Zoom()
	{
		zoomed = !zoomed;
		if (zoomed)
		{
			normalFieldOfView = gazeCamera.fieldOfView;
			gazeCamera.fieldOfView = zoomedFieldOfView;
		}
		else
			gazeCamera.fieldOfView = normalFieldOfView;
	}

	// A hit on an enemy kills it: the kill is counted and its root destroyed.
	public void Shoot()
	{
		RaycastHit hit;
		if (Physics.Raycast(gazeCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit)
			&& hit.transform.root.gameObject.tag == "EnemyRoot")
		{
			GameController.enemyKilled++;
			Destroy(hit.transform.root.gameObject);
		}
	}
}
