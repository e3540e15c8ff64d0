/*
 * A bare component holding two flags for each car, which the tests read back from the shop's car
 * array.
 */
using UnityEngine;

public class MagCar : MonoBehaviour {
	public bool isUnlocked;
	public bool selected;
}
