// The start: plays the engine's part. It builds the scene through the engine stand-in, runs frames,
// turns each typed line into a touch, a button click or an input button, and prints what the player
// would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GleyMobileAds;
using TMPro;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Example
{
    /// <summary>
    /// Each Engine.Frame call advances Time.time by this much, so a wait of s seconds runs s / 0.02
    /// frames: "wait 1.1" is 55 frames.
    /// </summary>
    public const float frameLength = 0.02f;

    public static ThemesList themes;

    /// <summary>
    /// Color is a record struct, so lookups match on exact component values; Name prints any color
    /// not listed here with its ToString.
    /// </summary>
    static readonly Dictionary<Color, string> colorNames = new Dictionary<Color, string>
    {
        [Color.green] = "green", [Color.cyan] = "cyan", [Color.yellow] = "yellow", [Color.red] = "red", [Color.white] = "white"
    };

    public static void Main()
    {
        // Show runs once before any input so the opening screen is printed; each typed line is
        // then echoed after "> " with its result, until input ends.
        Begin();
        Console.WriteLine(Show());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine("> " + line);
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>Starts the game afresh: the "Themes" object, then scene "First" and its first frame.</summary>
    public static void Begin()
    {
        // Reset must come first: it destroys every object, clears pending calls and PlayerPrefs,
        // zeroes the time and stores MakeScene for Load to call.
        Engine.Reset(MakeScene);
        GameObject themesObject = new GameObject("Themes");
        // The Themes object is active, so ThemesList's Awake runs inside AddComponent and marks
        // the object kept; Load below then leaves it and its packages alive.
        themes = themesObject.AddComponent<ThemesList>();
        themesObject.AddComponent<DailyChallengeHandler>();

        // Theme packages start inactive; Show lists a package only while it is active in the
        // hierarchy, and the theme test expects the chosen one to be on.
        GameObject schoolPackage = Child(themesObject, "School Package", false);
        Child(schoolPackage, "Chalkboard", true);
        GameObject piratePackage = Child(themesObject, "Pirate Package", false);
        // The theme test compares the placed knife model's local position, angles and scale with
        // these three values.
        CustomKnifePlacement placement = Child(piratePackage, "Pirate Knife", true).AddComponent<CustomKnifePlacement>();
        placement.localPos = new Vector3(0, 0.1f, 0);
        placement.localEuler = new Vector3(0, 90, 0);
        placement.localScale = new Vector3(2, 2, 2);

        // Classic has no package, so Show skips its null entry and uses the scene's Classic
        // Package instead; each saveName is the PlayerPrefs key that Show reads to list unlocked
        // themes.
        themes.listOfThemes = new List<ThemeClass>
        {
            new ThemeClass { themeName = "Classic", saveName = "HasClassicTheme" },
            new ThemeClass { themeName = "School", saveName = "HasSchoolTheme", themePackage = schoolPackage, customTableHit = new AudioClip { name = "chalk hit" } },
            new ThemeClass { themeName = "Pirate", saveName = "HasPirateTheme", themePackage = piratePackage, customTableHit = new AudioClip { name = "wood hit" } },
        };
        // Load builds the scene through MakeScene; the frame that follows runs Start and then
        // Update on every active behaviour.
        Engine.Load("First");
        Engine.Frame(frameLength);
    }

    // What a scene file holds: the same for every scene, with the ads started in "First".
    static void MakeScene(string sceneName)
    {
        // Engine.Load calls this on every scene load, after the objects not kept are destroyed, so
        // each scene gets fresh copies of all these objects.
        GameController game = new GameObject("Game Controller").AddComponent<GameController>();
        // Five spots with hidden renderers: Show reports a spot only once its SpriteRenderer is
        // enabled. Spot i is stabbed at (i,0,0) and failed at (i,0,-1); Show finds the knife by
        // looking up its holder's position in these two lists.
        game.displayIconSpace = Enumerable.Range(0, 5).Select(i => new GameObject("Spot " + i)).ToList();
        foreach (GameObject spot in game.displayIconSpace)
        {
            spot.transform.localScale = new Vector3(.03f, .03f, .03f);
            spot.AddComponent<SpriteRenderer>().enabled = false;
        }
        game.possibleColors = new List<Color> { Color.green, Color.cyan, Color.yellow, Color.red };
        game.correspondingVectorsToStab = Enumerable.Range(0, 5).Select(i => new Vector3(i, 0, 0)).ToList();
        game.failedStabSpots = Enumerable.Range(0, 5).Select(i => new Vector3(i, 0, -1)).ToList();

        GameObject knifeHolder = new GameObject("Knife Holder");
        // The holder's (2,3,0) matches neither list, so Show reports the knife as raised until
        // something moves the holder.
        knifeHolder.transform.position = new Vector3(2, 3, 0);
        game.knifeObj = Child(knifeHolder, "Knife", true);
        game.knifeObj.AddComponent<Animator>();
        game.knifeObj.AddComponent<KnifeStuff>().tableContactSound = new AudioClip { name = "table hit" };
        // Blade must be the knife's first child and Handle its second: Show reads a theme model as
        // Blade's first child, and the theme test reads both by index.
        Child(game.knifeObj, "Blade", true).AddComponent<MeshRenderer>();
        Child(game.knifeObj, "Handle", true);

        game.originalHand = new GameObject("Hand");
        game.bloodyHand = new GameObject("Bloody Hand");
        game.bloodyHand.AddComponent<TimedObjectDestructor>();
        game.failMenu = new GameObject("Fail Menu");
        game.failMenu.SetActive(false);
        game.scoreDisplay = new GameObject("Score").AddComponent<TextMeshProUGUI>();
        game.highScoreDisplay = new GameObject("High Score").AddComponent<TextMeshProUGUI>();
        game.PressThistoBegin = new GameObject("Press To Begin");
        game.newThemeMsg = new GameObject("Message");
        game.newThemeMsg.AddComponent<TextMeshProUGUI>();
        game.newThemeMsg.SetActive(false);
        // The template effect is an inactive child; Show counts the active children of its parent,
        // and the coin tests count all of them.
        game.coinGameObject = Child(new GameObject("Coin Effects"), "Coin Effect", false);
        GameObject buttons = new GameObject("Gameplay Buttons");
        // The list order gives the indexes that "press 0" and "press 1" use.
        game.gameplayButtonSpriteRenderers = new List<Image> { Child(buttons, "Button 0", true).AddComponent<Image>(), Child(buttons, "Button 1", true).AddComponent<Image>() };
        game.theClassicPackage = new GameObject("Classic Package");

        // Only a load of the First scene adds the Ads object.
        if (sceneName == "First")
        {
            new GameObject("Ads").AddComponent<InitializeGleyAds>();
        }
    }

    static GameObject Child(GameObject parent, string name, bool active)
    {
        // The parent setter keeps the world position, so a child made at the origin gets the
        // opposite of its parent's position: Knife under the holder at (2,3,0) gets localPosition
        // (-2,-3,0). Components later added to a child made inactive get no Awake.
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(active);
        return child;
    }

    /// <summary>Carries out one typed command, runs the frames it takes and says what the player sees.</summary>
    public static string Run(string line)
    {
        // Splits into at most two parts, so the argument keeps its spaces: "call
        // LoadSceneWithProvidedName Game Scene" gives the command "call" and the argument
        // "LoadSceneWithProvidedName Game Scene".
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        GameController game = GameController.instance;
        string answer = "";
        switch (words[0])
        {
            case "touch":
                // A touch or a held button lasts for the one frame run below; both are cleared
                // after it.
                Input.touchCount = 1;
                break;
            case "press" when argument == "0" || argument == "1":
                // The click goes to GiveInput directly, before the frame; any argument but 0 or 1
                // falls through to the unknown-command answer.
                game.GiveInput(game.gameplayButtonSpriteRenderers[int.Parse(argument)]);
                break;
            case "button" when argument == "A" || argument == "D":
                Input.buttonsHeld.Add("Button " + argument);
                break;
            // Runs Math.Round(seconds / 0.02) frames and nothing else, so "wait 0.3" is 15 frames
            // and "wait 0" none; a negative or unparsable time is rejected.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
                for (int frame = 0; frame < Math.Round(seconds / frameLength); frame++)
                {
                    Engine.Frame(frameLength);
                }
                return Show();
            case "call":
                string[] parts = argument.Split(' ', 2);
                // Only public instance methods declared on GameController itself qualify; with an
                // argument the method must take exactly one string, without one it must take none.
                MethodInfo method = typeof(GameController).GetMethod(parts[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                Type[] wanted = parts.Length > 1 ? new[] { typeof(string) } : Type.EmptyTypes;
                if (method == null || !method.GetParameters().Select(p => p.ParameterType).SequenceEqual(wanted))
                {
                    return "no button calls that: " + line;
                }
                try
                {
                    // A method that throws is reported with its inner exception's message, and the
                    // command still runs its frame.
                    object result = method.Invoke(game, parts.Length > 1 ? new object[] { parts[1] } : null);
                    // Void methods add nothing; otherwise the result's ToString is shown, such as
                    // "CheckIfThereAreThemesLeftToEarn returned True".
                    answer = method.ReturnType == typeof(void) ? "" : parts[0] + " returned " + result + "\n";
                }
                catch (TargetInvocationException e)
                {
                    answer = parts[0] + " failed: " + e.InnerException.Message + "\n";
                }
                break;
            // Only a name in the theme list is accepted; the choice is stored on the kept
            // ThemesList, so it outlives scene loads.
            case "theme" when themes.listOfThemes.Any(theme => theme.themeName == argument):
                themes.themeSelected = true;
                themes.nameOfSelectedTheme = argument;
                break;
            default:
                return "unknown command or bad argument: " + line;
        }
        // Every command but wait runs exactly one frame.
        Engine.Frame(frameLength);
        Input.touchCount = 0;
        Input.buttonsHeld.Clear();
        // game was read before the frame; if it now equals null, a scene load at the frame's end
        // destroyed it, and a second frame runs Start on the new scene's behaviours before Show
        // reads them.
        if (game == null)
        {
            Engine.Frame(frameLength);
        }
        return answer + Show();
    }

    /// <summary>What the player would see, in two lines.</summary>
    public static string Show()
    {
        GameController game = GameController.instance;
        // Show always reads GameController.instance, so it describes the current scene's
        // controller.
        string seen = $"[{Engine.activeScene}] {game.scoreDisplay.text} | {game.highScoreDisplay.text}";
        if (game.PressThistoBegin.activeSelf)
        {
            seen += " | press to begin";
        }
        // The lit spot is shown only for a non-negative currentSpace with its renderer on; the
        // size is its x scale to three decimals.
        if (game.currentSpace >= 0 && game.displayIconSpace[game.currentSpace].GetComponent<SpriteRenderer>().enabled)
        {
            seen += $" | spot {game.currentSpace} lit {Name(game.colorToPress)}, size {game.displayIconSpace[game.currentSpace].transform.localScale.x:0.000}";
        }
        if (game.gameplayButtonSpriteRenderers[0].gameObject.activeInHierarchy)
        {
            seen += $" | buttons {Name(game.gameplayButtonSpriteRenderers[0].color)}/{Name(game.gameplayButtonSpriteRenderers[1].color)}";
        }
        if (game.failMenu.activeSelf)
        {
            seen += " | GAME OVER menu";
        }
        if (game.newThemeMsg.activeSelf)
        {
            seen += $" | \"{game.newThemeMsg.GetComponent<TextMeshProUGUI>().text}\" (score in {Name(game.scoreDisplay.color)})";
        }

        Transform knife = game.knifeObj.transform;
        // The knife holder's position is looked up in both spot lists: (3,0,0) reads "in spot 3",
        // (3,0,-1) reads "in the hand at spot 3", anything else reads "raised".
        int stab = game.correspondingVectorsToStab.IndexOf(knife.parent.position);
        int failed = game.failedStabSpots.IndexOf(knife.parent.position);
        string knifeAt = stab >= 0 ? "in spot " + stab : failed >= 0 ? "in the hand at spot " + failed : "raised";
        // A theme's model, when present, is Blade's first child; otherwise the classic blade is in
        // use.
        string model = knife.GetChild(0).childCount > 0 ? knife.GetChild(0).GetChild(0).gameObject.name : "classic";
        Transform coinEffects = game.coinGameObject.transform.parent;
        // The Classic Package is put first; the Classic theme's null package is filtered out
        // below.
        IEnumerable<GameObject> packages = themes.listOfThemes.Select(theme => theme.themePackage).Prepend(game.theClassicPackage);
        IEnumerable<string> unlocked = themes.listOfThemes.Where(theme => PlayerPrefs.GetInt(theme.saveName, 0) == 1).Select(theme => theme.themeName);
        StandInAds ads = (StandInAds)Advertisements.Instance.advertiser.advertiserScript;
        return seen + $"\n  knife {model} {knifeAt} ({game.knifeObj.GetComponent<Animator>().playing ?? "idle"}), hits \"{game.knifeObj.GetComponent<KnifeStuff>().tableContactSound.name}\"" +
            $" | theme {themes.nameOfSelectedTheme}: {string.Join(", ", packages.Where(p => p != null && p.activeInHierarchy).Select(p => p.name))}, unlocked [{string.Join(", ", unlocked)}]" +
            $" | coins {PlayerPrefs.GetInt("AmountOfCoins", 0)}, {Enumerable.Range(0, coinEffects.childCount).Count(i => coinEffects.GetChild(i).gameObject.activeSelf)} coin effects | games {themes.numOfGamesPlayed} | banner {(ads.bannerShown ? "up" : "down")} | video ads {ShowAdPlacementContent.shown}";
    }

    static string Name(Color color) => colorNames.TryGetValue(color, out string name) ? name : color.ToString();
}
