using UnityEngine;

/// <summary>
/// A character the keeper talks to; its object's name is the name shown in dialogue.
/// </summary>
public class NPC : MonoBehaviour
{
}
