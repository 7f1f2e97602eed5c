using UnityEngine;

/// <summary>
/// Level selection. Its screen is not in this source; back is set when the player goes back to the
/// main menu, and Menu clears it.
/// </summary>
public class UI_LevelManager : MonoBehaviour {
    public static bool back;
}
