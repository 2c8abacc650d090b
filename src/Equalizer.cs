using UnityEngine;

/// <summary>
/// Declared for EffectRack, which calls nothing on it yet.
/// </summary>
public class Equalizer
{
}
