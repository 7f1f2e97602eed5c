using UnityEngine;

/// <summary>
/// The arrow that points the player at the next target.
/// </summary>
public class Arrow : MonoBehaviour {
    public static Transform target;
}
