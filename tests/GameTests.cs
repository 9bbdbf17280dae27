using System.Linq;
using System.Reflection;
using GleyMobileAds;
using TMPro;
using UnityEngine;
using UnityEngine.Monetization;
using Xunit;

// Through the example's scene and the stand-in's frames; each test starts the game afresh.
public class GameTests
{
    /// <summary>
    /// A scene load builds a new controller, so this is read on every use rather than stored.
    /// </summary>
    static GameController game => GameController.instance;

    static bool BannerUp => ((StandInAds)Advertisements.Instance.advertiser.advertiserScript).bannerShown;

    /// <summary>
    /// The message text only while its object is shown, otherwise null, so tests can assert that no
    /// message appeared.
    /// </summary>
    static string Message => game.newThemeMsg.activeSelf ? game.newThemeMsg.GetComponent<TextMeshProUGUI>().text : null;

    public GameTests()
    {
        Example.Begin();
    }

    /// <summary>
    /// Index of the button whose color matches the lit spot's, or -1 if neither does, which Run
    /// would reject as an unknown command.
    /// </summary>
    static int RightButton() => game.gameplayButtonSpriteRenderers.FindIndex(button => button.color == game.colorToPress);

    static void Begin()
    {
        // delayedSetBegin is called directly, then 55 frames (1.1 s) pass; the first test expects
        // hasBegun to be set by then.
        Example.Run("call delayedSetBegin");
        Example.Run("wait 1.1");
    }

    static void Score(int points)
    {
        // Each press is one command and one 0.02 s frame, so scoring takes little time against the
        // shrinking spot.
        for (int i = 0; i < points; i++)
        {
            Example.Run("press " + RightButton());
        }
    }

    // A round of the given score, lost when the spot shrinks away, and the game-over screen after it.
    static void PlayRound(int points)
    {
        Begin();
        Score(points);
        // At the starting speed the shrinking-spot test has the game end within 2.8 s and the fail
        // menu follow a second later, both well inside these 250 frames.
        Example.Run("wait 5");
    }

    static void PressWrongButton()
    {
        // While both buttons have the same color either one is right, so the loop scores until
        // they differ; 1 - RightButton then picks the other, for instance button 1 when button 0
        // is right.
        while (game.gameplayButtonSpriteRenderers[0].color == game.gameplayButtonSpriteRenderers[1].color)
        {
            Score(1);
        }
        Example.Run("press " + (1 - RightButton()));
    }

    [Fact]
    public void TouchOnFirstAndThePromptButtonInGameSceneBeginTheRound()
    {
        Example.Run("touch");
        Assert.False(game.PressThistoBegin.activeSelf);
        // The touch hides the prompt at once, but begin is not yet set; hasBegun is expected only
        // after 1.1 s.
        Assert.False(game.begin);
        Example.Run("wait 1.1");
        Assert.True(game.hasBegun);

        Example.Run("wait 5");
        // After the lost round, button A leads to Game Scene, where a touch alone is expected not
        // to start the round; calling delayedSetBegin is.
        Example.Run("button A");
        Example.Run("touch");
        Example.Run("wait 1.1");
        Assert.False(game.begin);
        Begin();
        Assert.True(game.hasBegun);
        Assert.False(game.PressThistoBegin.activeSelf);
    }

    [Fact]
    public void TheMatchingButtonStabsTheLitSpotAndDrawsTheNextTurn()
    {
        Begin();
        int spot = game.currentSpace;
        Transform spotTransform = game.displayIconSpace[spot].transform;
        Assert.True(spotTransform.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(game.possibleColors[game.currentColorIndex], spotTransform.GetComponent<SpriteRenderer>().color);
        Assert.Contains(game.gameplayButtonSpriteRenderers, button => button.color == game.colorToPress);
        float size = spotTransform.localScale.x;
        // Five frames, after which the spot's scale must be smaller.
        Example.Run("wait 0.1");
        Assert.True(spotTransform.localScale.x < size);

        Example.Run("press " + RightButton());
        Assert.Equal(1, game.yourScore);
        Assert.Equal("Score: 1", game.scoreDisplay.text);
        // The knife holder now sits at the lit spot's stab vector.
        Assert.Equal(game.correspondingVectorsToStab[spot], game.knifeObj.transform.parent.position);
        Assert.Equal("Slam Knife", game.knifeObj.GetComponent<Animator>().playing);
        Assert.True(game.displayIconSpace[game.currentSpace].GetComponent<SpriteRenderer>().enabled);
        Assert.False(game.gameOver);
    }

    [Fact]
    public void AWrongButtonLosesAndTheGameOverScreenFollowsASecondLater()
    {
        Begin();
        Score(3);
        PressWrongButton();
        int score = game.yourScore;
        Assert.True(game.gameOver);
        // A wrong press moves the holder to the current spot's failed vector at once, while the
        // fail menu waits a second.
        Assert.Equal(game.failedStabSpots[game.currentSpace], game.knifeObj.transform.parent.position);
        Assert.False(game.failMenu.activeSelf);

        // wait 1 is 50 frames.
        Example.Run("wait 1");
        Assert.True(game.failMenu.activeSelf);
        Assert.False(game.gameplayButtonSpriteRenderers[0].gameObject.activeInHierarchy);
        Assert.Equal(score, PlayerPrefs.GetInt("high score", 0));
        Assert.Equal(1, Example.themes.numOfGamesPlayed);
        Assert.Equal(0, PlayerPrefs.GetInt("AmountOfCoins", 0));
        Assert.True(BannerUp);
    }

    [Fact]
    public void LeavingTheGameOverScreenLoadsTheSceneThatShowsTheSavedHighScore()
    {
        PlayRound(2);
        Example.Run("button A");
        Assert.Equal("Game Scene", Engine.activeScene);
        Assert.Equal("High Score: 2", game.highScoreDisplay.text);
        Assert.False(game.failMenu.activeSelf);

        PlayRound(0);
        Example.Run("button D");
        Assert.Equal("First", Engine.activeScene);
        Assert.Equal(2, Example.themes.numOfGamesPlayed);

        // A third round leaves the banner up; loading Game Scene by call is expected to hide it.
        PlayRound(0);
        Assert.True(BannerUp);
        // Run splits only once, so "Game Scene" reaches LoadSceneWithProvidedName as one string.
        Example.Run("call LoadSceneWithProvidedName Game Scene");
        Assert.Equal("Game Scene", Engine.activeScene);
        Assert.False(BannerUp);
        Example.Run("call GoToThemeSelection");
        Assert.Equal("Choose Theme", Engine.activeScene);
    }

    [Fact]
    public void AChosenThemeSwapsInItsPackageKnifeAndTableHit()
    {
        Example.Run("call LoadSceneWithProvidedName Game Scene");
        // The theme is chosen in Game Scene and only checked after the next load of it.
        Example.Run("theme Pirate");
        Example.Run("call LoadSceneWithProvidedName Game Scene");
        ThemeClass pirate = Example.themes.GetChosenTheme();
        Assert.False(game.theClassicPackage.activeSelf);
        Assert.True(pirate.themePackage.activeInHierarchy);
        Transform blade = game.knifeObj.transform.GetChild(0);
        Assert.False(blade.GetComponent<MeshRenderer>().enabled);
        Assert.False(game.knifeObj.transform.GetChild(1).gameObject.activeSelf);
        Transform knife = blade.GetChild(0);
        CustomKnifePlacement placement = pirate.themePackage.transform.GetChild(0).GetComponent<CustomKnifePlacement>();
        Assert.Equal(placement.localPos, knife.localPosition);
        Assert.Equal(placement.localEuler, knife.localEulerAngles);
        Assert.Equal(placement.localScale, knife.localScale);
        Assert.Same(pirate.customTableHit, game.knifeObj.GetComponent<KnifeStuff>().tableContactSound);

        Example.Run("theme Classic");
        Example.Run("call LoadSceneWithProvidedName Game Scene");
        Assert.True(game.theClassicPackage.activeSelf);
        Assert.True(game.knifeObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void TheDailyRewardComesOnceADayAndNotBelowItsTarget()
    {
        int target = Example.themes.GetComponent<DailyChallengeHandler>().dailyTargetScore;
        // One point below the target: no message and no coins.
        PlayRound(target - 1);
        Assert.Null(Message);
        Assert.Equal(0, PlayerPrefs.GetInt("AmountOfCoins", 0));

        Example.Run("button A");
        Begin();
        Score(target);
        PressWrongButton();
        Example.Run("wait 1");
        Assert.Equal("Daily Reward Achieved!", Message);
        Assert.True(game.currentlyAddingCoins > 0);
        // The test expects this first load request to leave Game Scene active while the reward's
        // coins are still being added; a second later the coins are in and the same call goes
        // through.
        Example.Run("call LoadSceneWithProvidedName First");
        Assert.Equal("Game Scene", Engine.activeScene);
        Example.Run("wait 1");
        Assert.Equal(100, PlayerPrefs.GetInt("AmountOfCoins", 0));
        Assert.True(game.coinGameObject.transform.parent.childCount > 1);
        Example.Run("call LoadSceneWithProvidedName First");
        Assert.Equal("First", Engine.activeScene);

        // A second round at the target on the same day earns nothing more.
        PlayRound(target);
        Assert.Null(Message);
        Assert.Equal(100, PlayerPrefs.GetInt("AmountOfCoins", 0));
    }

    [Fact]
    public void ThemeRewardsUnlockSchoolFirstThenAnotherAndTheQuestionsAnswer()
    {
        // Classic is marked unlocked first, and the first grant is then expected to unlock School.
        PlayerPrefs.SetInt("HasClassicTheme", 1);
        Assert.Contains("CheckIfThereAreThemesLeftToEarn returned True", Example.Run("call CheckIfThereAreThemesLeftToEarn"));
        Assert.Contains("GetRippleModeOn returned True", Example.Run("call GetRippleModeOn"));

        Example.Run("call GrantThemeReward");
        Assert.Equal(1, PlayerPrefs.GetInt("HasSchoolTheme", 0));
        Example.Run("call GrantThemeReward");
        Example.Run("call GrantThemeReward");
        Assert.All(Example.themes.listOfThemes, theme => Assert.Equal(1, PlayerPrefs.GetInt(theme.saveName, 0)));
        Assert.Contains("CheckIfThereAreThemesLeftToEarn returned False", Example.Run("call CheckIfThereAreThemesLeftToEarn"));
    }

    [Fact]
    public void TheSpotShrinksFasterInStepsAsTheScoreGrows()
    {
        Begin();
        Assert.Equal(90, game.speedMultiplier);
        (int score, int speed)[] steps = { (10, 80), (60, 30), (70, 30), (80, 28), (85, 26), (90, 21), (100, 21) };
        foreach ((int score, int speed) in steps)
        {
            Score(score - game.yourScore);
            Assert.Equal(speed, game.speedMultiplier);
        }
    }

    [Fact]
    public void ASpotThatShrinksAwaySlamsTheKnifeAndEndsTheGame()
    {
        Begin();
        int spot = game.currentSpace;
        // 125 frames without a press keep the game going and 15 more end it, so the spot vanishes
        // between 2.5 s and 2.8 s after the round begins.
        Example.Run("wait 2.5");
        Assert.False(game.gameOver);
        Example.Run("wait 0.3");
        Assert.True(game.gameOver);
        Assert.False(game.begin);
        Assert.Equal(game.failedStabSpots[spot], game.knifeObj.transform.parent.position);
        Example.Run("wait 1");
        Assert.True(game.failMenu.activeSelf);
    }

    [Fact]
    public void CoinsAndTheirEffectComeOnlyAbove50Points()
    {
        // The daily target is raised out of reach so that its 100-coin reward cannot mix with the
        // score-based coins.
        Example.themes.GetComponent<DailyChallengeHandler>().dailyTargetScore = 1000;
        PlayRound(50);
        Assert.Equal(0, PlayerPrefs.GetInt("AmountOfCoins", 0));
        // At 50 points only the inactive template remains under the parent; at 51 a second, active
        // effect and 10 coins are expected.
        Assert.Equal(1, game.coinGameObject.transform.parent.childCount);

        Example.Run("button A");
        PlayRound(51);
        Assert.Equal(10, PlayerPrefs.GetInt("AmountOfCoins", 0));
        Assert.True(game.coinGameObject.transform.parent.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void At100PointsNoMoreAdsIsCelebratedAndNoBannerIsShown()
    {
        Example.themes.GetComponent<DailyChallengeHandler>().dailyTargetScore = 1000;
        PlayRound(100);
        Assert.Equal("No More Ads!", Message);
        Assert.Equal(1, PlayerPrefs.GetInt("NoMoreAds100HighScore", 0));
        Assert.False(BannerUp);
        Color color = game.scoreDisplay.color;
        // The score color is expected to keep changing after the celebration.
        Example.Run("wait 0.1");
        Assert.NotEqual(color, game.scoreDisplay.color);

        Example.Run("button A");
        // A later, low-scoring round is expected to keep the banner down as well.
        PlayRound(1);
        Assert.False(BannerUp);
    }

    [Fact]
    public void AVideoAdIsShownOnEvery7thGame()
    {
        int shown = ShowAdPlacementContent.shown;
        // Six rounds, each ended with button A, show no video ad, and the seventh shows exactly
        // one; the counter is static and survives Reset, so it is compared with the value read
        // first.
        for (int round = 1; round <= 6; round++)
        {
            PlayRound(0);
            Example.Run("button A");
        }
        Assert.Equal(shown, ShowAdPlacementContent.shown);
        PlayRound(0);
        Assert.Equal(shown + 1, ShowAdPlacementContent.shown);
    }

    [Fact]
    public void AnAssetMadeFromTheEditorsMenuHoldsItsDefaults()
    {
        // Checks the attribute's menu path, then the defaults of a fresh instance: all three
        // arrays have fixedReelsNum entries.
        Assert.Equal("Slots Data Container/New Slots Data", typeof(DralaRelSlotsData).GetCustomAttribute<CreateAssetMenuAttribute>().menuName);
        DralaRelSlotsData data = ScriptableObject.CreateInstance<DralaRelSlotsData>();
        Assert.Equal(Enumerable.Repeat(DralaRelSlotsData.fixedReelsNum, 3), new[] { data.allSlotsReelImages.Length, data.threeMatchPrizes.Length, data.twoMatchPrizes.Length });
        Assert.Equal(0, data.holdNnudgeChanceRange);
        Assert.Equal((10f, 3f, 2f), (data.timeAllReelsSpin, data.timeLastTwoReelsSpin, data.timeLastReelSpin));
        Assert.Equal(Color.clear, data.masterFrameColor);
        Assert.Equal("£ ", data.currencyPrefix);
    }
}
