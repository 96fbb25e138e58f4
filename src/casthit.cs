using UnityEngine;

/// <summary>
/// A value type, so each copy is independent.
/// </summary>
struct casthit
{
	public int index;
	public float distance;
	public string name;
}
