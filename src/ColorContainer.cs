using UnityEngine;

/// <summary>
/// Marker on the PVP turn-count widget (UI_PVP keeps it as the turn outline); nothing in the game
/// reads a member of it.
/// </summary>
public class ColorContainer : MonoBehaviour
{
}
