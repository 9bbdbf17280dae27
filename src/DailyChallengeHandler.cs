using UnityEngine;

/// <summary>
/// On the "Themes" object: a round that reaches the day's target earns the daily reward, once a day.
/// </summary>
public class DailyChallengeHandler : MonoBehaviour
{
    public int dailyTargetScore = 25;
    public int dailyRewardCoins = 100;

    public void UpdateDailyChallenge(int score)
    {
        string earnedToday = "DailyRewardEarned" + System.DateTime.Today.ToString("yyyyMMdd");

        if (score >= dailyTargetScore && PlayerPrefs.GetInt(earnedToday, 0) == 0)
        {
            PlayerPrefs.SetInt(earnedToday, 1);

            GameController.instance.currentlyAddingCoins = dailyRewardCoins;
            GameController.instance.AddCoinsToScore();
        }
    }
}
