/*
 * Declares only one static flag shared by all instances, initially false.
 */
using UnityEngine;

public class BinocAnimSkipBtn : MonoBehaviour
{
	public static bool showDescAnimation;
}
