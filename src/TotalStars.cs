using UnityEngine;

/// <summary>
/// The total of every level's best stars; Menu sums it, and it unlocks the cars.
/// </summary>
public class TotalStars : MonoBehaviour {

	public static int totalStars;
}
