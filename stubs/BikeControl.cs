// A plain stand-in for the bike controller, which is not part of this source: TimeCounter switches
// it on by name when the countdown ends.
using UnityEngine;

public class BikeControl : MonoBehaviour {
}
