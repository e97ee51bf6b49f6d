using UnityEngine;

/// <summary>
/// No behaviour here; ended stays false until another script sets it.
/// </summary>
public class GameManager : MonoBehaviour
{
    public UIController UIController;
    public bool ended;
}
