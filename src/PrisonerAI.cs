/*
 * Declares only a static bool shared across instances, false until set.
 */
using UnityEngine;

public class PrisonerAI : MonoBehaviour
{
	public static bool lockBroken;
}
