using UnityEngine;

/// <summary>
/// Every hook here is empty, so this component does nothing.
/// </summary>
public class gui : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{

	}
}
