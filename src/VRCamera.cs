/*
 * An empty component; Scenes fetches it by type for the gaze script.
 */
using UnityEngine;

public class VRCamera : MonoBehaviour
{
}
