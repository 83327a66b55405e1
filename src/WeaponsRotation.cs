/*
 * Holds one public flag, Buy, on each store weapon model.
 */
using UnityEngine;

public class WeaponsRotation : MonoBehaviour
{
	public bool Buy;
}
