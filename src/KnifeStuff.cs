using UnityEngine;

/// <summary>
/// On the knife: the sound it makes when it hits the table.
/// </summary>
public class KnifeStuff : MonoBehaviour
{
    public AudioClip tableContactSound;
}
