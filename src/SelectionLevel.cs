/*
 * Declares only a static int shared across instances, starting at zero.
 */
using UnityEngine;

public class SelectionLevel : MonoBehaviour
{
	public static int imageCount;
}
