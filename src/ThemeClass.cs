using UnityEngine;

/// <summary>
/// One theme: its name, the PlayerPrefs key that says it is unlocked, its package and its table-hit sound.
/// </summary>
[System.Serializable]
public class ThemeClass
{
    public string themeName;
    public string saveName;
    public GameObject themePackage;
    public AudioClip customTableHit;
}
