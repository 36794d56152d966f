using UnityEngine;

/// <summary>
/// Marks the game-failed video object that Game_Controller.ref_gameFailedVideo holds.
/// </summary>
public class Tutorial_Act : MonoBehaviour {
}
