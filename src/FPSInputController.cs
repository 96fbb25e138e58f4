/*
 * Declares only a static bool shared across instances, false until set.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static bool firstFire;
}
