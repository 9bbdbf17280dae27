using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the "Themes" object, kept across scene loads: the themes, the one chosen and the games played.
/// </summary>
public class ThemesList : MonoBehaviour
{
    public bool themeSelected;
    public string nameOfSelectedTheme = "Classic";
    public int numOfGamesPlayed;
    public List<ThemeClass> listOfThemes;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    public ThemeClass GetChosenTheme()
    {
        return listOfThemes.Find(theme => theme.themeName == nameOfSelectedTheme);
    }
}
