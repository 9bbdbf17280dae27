using UnityEngine;

/// <summary>
/// Where a theme's knife model sits under the knife.
/// </summary>
public class CustomKnifePlacement : MonoBehaviour
{
    public Vector3 localPos;
    public Vector3 localEuler;
    public Vector3 localScale;
}
