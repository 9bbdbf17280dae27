using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.Monetization;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
    public static GameController _instance;

    public int yourScore = 0;
    private int highScore;

    public int currentlyAddingCoins;

    public bool begin;
    public bool hasBegun;
    public bool gameOver = false;

    public List<GameObject> displayIconSpace;

    public List<Color> possibleColors;

    public List<Vector3> correspondingVectorsToStab;

    public GameObject knifeObj;

    public GameObject originalHand;
    public GameObject bloodyHand;

    public GameObject failMenu;

    public TextMeshProUGUI scoreDisplay;
    public TextMeshProUGUI highScoreDisplay;

    public int speedMultiplier = 100;
    public Color colorToPress;

    public List<Vector3> failedStabSpots;
    public int currentSpace = -1;
    
    public int currentColorIndex = -1;

    public GameObject PressThistoBegin;

    public GameObject newThemeMsg;

    public GameObject coinGameObject;

    bool celebrate100 = false;

    public List<Image> gameplayButtonSpriteRenderers;

    public GameObject theClassicPackage;

    ThemesList tl;

    public static GameController instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameController>();
            }
            return _instance;
        }
    }

    public TextMeshProUGUI coinAmountTxt;
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.Find("Themes") != null)
        {
            tl = GameObject.Find("Themes").GetComponent<ThemesList>();

            if (tl.themeSelected && tl.nameOfSelectedTheme != "Classic")
            {
                theClassicPackage.SetActive(false);

                ThemeClass customTheme = tl.GetChosenTheme();

                if (customTheme.themePackage != null)
                {
                    customTheme.themePackage.SetActive(true);

                    if (customTheme.themePackage.transform.GetChild(0).GetComponent<CustomKnifePlacement>() != null)
                    {
                        GameObject customKnifePackage = Instantiate(customTheme.themePackage.transform.GetChild(0).gameObject, transform.position, Quaternion.identity);

                        customKnifePackage.transform.parent = knifeObj.transform.GetChild(0);

                        knifeObj.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
                        knifeObj.transform.GetChild(1).gameObject.SetActive(false);

                        customKnifePackage.transform.localPosition = customKnifePackage.GetComponent<CustomKnifePlacement>().localPos;
                        customKnifePackage.transform.localEulerAngles = customKnifePackage.GetComponent<CustomKnifePlacement>().localEuler;
                        customKnifePackage.transform.localScale = customKnifePackage.GetComponent<CustomKnifePlacement>().localScale;
                    }

                    if (customTheme.customTableHit != null)
                    {
                        knifeObj.GetComponent<KnifeStuff>().tableContactSound = customTheme.customTableHit;
                    }
                }
            }
        }

        possibleColors[0] = Color.green;
        possibleColors[1] = Color.cyan;
        possibleColors[2] = Color.yellow;
        possibleColors[3] = Color.red;
        
        if (highScore == 0)
        {
            highScore = PlayerPrefs.GetInt("high score", 0);
        }

        highScoreDisplay.text = "High Score: " + highScore;

    }



    // Update is called once per frame
    void Update()
    {
        scoreDisplay.text = "Score: " + yourScore;

        if (SceneManager.GetActiveScene().name == "First")
        {
            if (PressThistoBegin.activeSelf && Input.touchCount > 0)
            {
                PressThistoBegin.SetActive(false);

                Invoke("setBeginToTrue", 1);
            }
        }

        if(begin)
        {
            if(!hasBegun)
            {
                SetNextLetter();
                hasBegun = true;
            }

            if (currentSpace != -1)
            {

                if (displayIconSpace[currentSpace].transform.localScale.x > 0)
                {

                    displayIconSpace[currentSpace].transform.localScale -= new Vector3(Time.smoothDeltaTime / speedMultiplier, Time.smoothDeltaTime / speedMultiplier, Time.smoothDeltaTime / speedMultiplier);

                }
                else
                {

                    gameOver = true;
                    Invoke("GameBloodyOver", 1);
                    begin = false;
                    StabKnife();

                }
            }
        }

        if (failMenu.activeSelf)
        {
            if(Input.GetButton("Button A"))
            {
                SceneManager.LoadScene("Game Scene");
            }

            if(Input.GetButton("Button D"))
            {
                SceneManager.LoadScene("First");
            }
        }

    }

    public void GiveInput(Image buttonImage)
    {

        if (hasBegun && !gameOver)
        {

            if (buttonImage.color == colorToPress)
            {

                StabKnife();

            }
            else
            {

                gameOver = true;
                Invoke("GameBloodyOver", 1);
                begin = false;
                StabKnife();

            }

        }
    }

    public void LoadSceneWithProvidedName(string sceneName) 
    {
        Advertisements.Instance.HideBanner();

        if (currentlyAddingCoins <= 0)
        {
            SceneManager.LoadScene(sceneName);
        }
    }
    
    public void GoToThemeSelection()
    {
        Advertisements.Instance.HideBanner();
        SceneManager.LoadScene("Choose Theme");
    }

    public void StabKnife()
    {

        if(gameOver)
        {

            displayIconSpace[currentSpace].GetComponent<SpriteRenderer>().enabled = false;
            knifeObj.transform.parent.transform.position = failedStabSpots[currentSpace];
            knifeObj.GetComponent<Animator>().Play("Slam Knife");
        }else
        {

            displayIconSpace[currentSpace].GetComponent<SpriteRenderer>().enabled = false;
            knifeObj.transform.parent.transform.position = correspondingVectorsToStab[currentSpace];
            knifeObj.GetComponent<Animator>().Play("Slam Knife");
            yourScore++;
            SetNextLetter();
        }

    }

    public void SetNextLetter()
    {

        if (currentSpace != -1)
        {
            displayIconSpace[currentSpace].transform.localScale = new Vector3(.03f, .03f, .03f);

        }

        currentSpace = Random.Range(0, 5);
        currentColorIndex = Random.Range(0, 3);

        displayIconSpace[currentSpace].GetComponent<SpriteRenderer>().color = possibleColors[currentColorIndex];
        displayIconSpace[currentSpace].GetComponent<SpriteRenderer>().enabled = true;

        if(Random.Range(0, 2) == 0)
        {
            gameplayButtonSpriteRenderers[0].color = possibleColors[currentColorIndex];
            gameplayButtonSpriteRenderers[1].color = possibleColors[Random.Range(0, possibleColors.Count - 1)];
        }else
        {
            gameplayButtonSpriteRenderers[1].color = possibleColors[currentColorIndex];
            gameplayButtonSpriteRenderers[0].color = possibleColors[Random.Range(0, possibleColors.Count - 1)];

        }

        switch(currentColorIndex)
        {
            case 0:
                colorToPress = Color.green;
                break;

            case 1:
                colorToPress = Color.cyan;
                break;

            case 2:
                colorToPress = Color.yellow;
                break;

            case 3:
                colorToPress = Color.red;
                break;

        }

        if(yourScore % 10 == 0 && speedMultiplier > 30)
        {
            speedMultiplier -= 10;

        }else
        {
            if(yourScore == 80)
            {
                speedMultiplier -= 2;
            }
            else if (yourScore == 85)
            {
                speedMultiplier -= 2;
            }
            else if (yourScore == 90)
            {
                speedMultiplier -= 5;
            }
        }
    }

    public void GameBloodyOver()
    {
        failMenu.SetActive(true);

        gameplayButtonSpriteRenderers[0].gameObject.transform.parent.gameObject.SetActive(false);

        if (PlayerPrefs.GetInt("high score", 0) < yourScore)
        {
            PlayerPrefs.SetInt("high score", yourScore);
        }

        if(highScore < yourScore)
        {
            highScore = yourScore;
        }


        if (yourScore > 50)
        { //earn 10 coins

            PlayerPrefs.SetInt("AmountOfCoins", PlayerPrefs.GetInt("AmountOfCoins", 0) + 10);

            GameObject coinFx = Instantiate(coinGameObject, coinGameObject.transform.position, Quaternion.identity);

            coinFx.transform.parent = coinGameObject.transform.parent;

            coinFx.SetActive(true);
        }

        if (highScore >= 100 || yourScore >= 100)
        {

            if (PlayerPrefs.GetInt("NoMoreAds100HighScore", 0) == 0)
            {
               

                PlayerPrefs.SetInt("NoMoreAds100HighScore", 1);

                bloodyHand.GetComponent<UnityStandardAssets.Utility.TimedObjectDestructor>().enabled = false;
                bloodyHand.transform.position = new Vector3(-13.296f, -8.1322f, 12.148f);
                bloodyHand.transform.eulerAngles = new Vector3(0f, -90f, 38.845f);
                bloodyHand.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);


                newThemeMsg.SetActive(true);

                newThemeMsg.GetComponent<TextMeshProUGUI>().text = "No More Ads!";

                scoreDisplay.color = Color.yellow;

                InvokeRepeating("CelebrateColorIteration", .1f, .1f);

            }


        }

        tl.numOfGamesPlayed++;

        tl.gameObject.GetComponent<DailyChallengeHandler>().UpdateDailyChallenge(yourScore);


        if (tl.numOfGamesPlayed % 7 == 0)
        {

            StartCoroutine(ShowAdWhenReady());

        }

        if (PlayerPrefs.GetInt("NoMoreAds100HighScore", 0) == 0)
        {
            Advertisements.Instance.ShowBanner(BannerPosition.BOTTOM, BannerType.SmartBanner);
        }

    }

    public void delayedSetBegin()
    {

        Invoke("setBeginToTrue", 1);
    }

    public void setBeginToTrue()
    {
        begin = true;
        this.PressThistoBegin.SetActive(false);
    }

    public void GrantThemeReward()
    {

        if (PlayerPrefs.GetInt("HasSchoolTheme", 0) == 0)
        {

            PlayerPrefs.SetInt("HasSchoolTheme", 1);

        }
        else
        {

            int themeIndPicker = Random.Range(0, tl.listOfThemes.Count);

            if (PlayerPrefs.GetInt(tl.listOfThemes[themeIndPicker].saveName, 0) == 0)
            {
                PlayerPrefs.SetInt(tl.listOfThemes[themeIndPicker].saveName, 1);


            }
            else if (tl.listOfThemes.Exists(tc => PlayerPrefs.GetInt(tc.saveName, 0) == 0))
            {

                // spin again

                GrantThemeReward();

            }

        }
    }

    public void AddCoinsToScore() //caller must set the amount of coins to add per coroutine through variable currentlyAddingCoins
    {
        newThemeMsg.GetComponent<TextMeshProUGUI>().SetText("Daily Reward Achieved!");

        newThemeMsg.SetActive(true);


        GameObject coinFx = Instantiate(coinGameObject, coinGameObject.transform.position, Quaternion.identity);

        coinFx.transform.parent = coinGameObject.transform.parent;

        coinFx.SetActive(true);


        PlayerPrefs.SetInt("AmountOfCoins", PlayerPrefs.GetInt("AmountOfCoins", 0) + 20);

        currentlyAddingCoins -= 20;

        if (currentlyAddingCoins > 0)
        {

            Invoke("AddCoinsToScore",0.1f);

        }

    }

    void CelebrateColorIteration()
    {
        bool done = false;

        if (scoreDisplay.color == Color.yellow && !done)
        {
            scoreDisplay.color = Color.green;
            done = true;
        }

        if (scoreDisplay.color == Color.green && !done)
        {
            scoreDisplay.color = Color.cyan;
            done = true;
        }

        if (scoreDisplay.color == Color.cyan && !done)
        {
            scoreDisplay.color = Color.yellow;
            done = true;
        }

    }

    public bool CheckIfThereAreThemesLeftToEarn()
    {
        foreach (ThemeClass tc in tl.listOfThemes)
        {

            if (PlayerPrefs.GetInt(tc.saveName, 0) == 0)
            {

                if (tc.themeName != "Classic")
                {
                    return true;
                }

            }

        }

        return false;

    }

    public bool GetRippleModeOn()
    {
        return true;
    }

    IEnumerator ShowBannerWhenReady()
    {
       if(PlayerPrefs.GetInt("NoMoreAds100HighScore", 0) == 0)
        {
            while (!Advertisement.IsReady("GameOverBanner"))
            {
                yield return new WaitForSeconds(0.5f);
            }
            Advertisement.Banner.Show("GameOverBanner");
        }

    }

    IEnumerator ShowAdWhenReady()
    {

            if (PlayerPrefs.GetInt("NoMoreAds100HighScore", 0) == 0)
            {
                while (!Monetization.IsReady("video"))
                {
                    yield return new WaitForSeconds(0.25f);
                }

                ShowAdPlacementContent ad = null;
#if UNITY_IOS
                ad = Monetization.GetPlacementContent ("video") as ShowAdPlacementContent;
#elif UNITY_ANDROID
        ad = Monetization.GetPlacementContent("video") as ShowAdPlacementContent;
#endif

                if (ad != null)
                {
                    ad.Show();
                }
            }

    }

}
