/*
 * Counts down the level's time limit, shown as m:ss in timeText. Start writes the limit for the
 * current LevelNo, then Counter ticks once a second. When the text reads 0:00, the GameOver scene
 * loads with the reason TimeUp.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounterGame : MonoBehaviour {

    public Text timeText;
    string minutesString;
    string secondsString;

	// Use this for initialization
	void Start () 
    {
        SetLevelTime(PlayerPrefs.GetInt("LevelNo"));
        // Splitting the text seeds minutesString and secondsString, and each tick decrements those
        // fields rather than the text. SetLevelTime must therefore run first.
        string[] timeString = timeText.text.Split(':');

        minutesString = timeString[0];
        secondsString = timeString[1];
        if (!timeText.text.Contains("0:00"))
        {
            // The first tick comes one second after Start, then one follows every second.
            InvokeRepeating("Counter", 1, 1);
        }
        
	}
    void Counter()
    {
        if (!timeText.text.Contains("0:00"))
        {
            MinutesSeconds(minutesString, secondsString);
        }
        else if (timeText.text.Contains("0:00"))
        {
            // The repeat is cancelled before the scene loads, so no further tick can load it
            // again.
            CancelInvoke("Counter");
            PlayerPrefs.SetString("GameOver", "TimeUp");
            Application.LoadLevel("GameOver");
        }
    }
    void MinutesSeconds(string minutes, string seconds)
    {
        // A seconds part of 00 borrows a minute, so 2:00 becomes 1:59. Otherwise only the seconds
        // drop, so 1:05 becomes 1:04.
        if (seconds.Contains("00"))
        {
            seconds = "59";
            minutes = (int.Parse(minutes) - 1).ToString();
            minutesString = minutes;
            secondsString = seconds;
        }
        else
        {
            secondsString = (int.Parse(seconds) - 1).ToString();
        }
        // int.Parse drops the leading zero, so 09 minus 1 gives 8, which is padded back to 08.
        if (secondsString.Length == 1)
        {
            secondsString = "0" + secondsString;
        }
        timeText.text = minutesString + ":" + secondsString;      

    }
    void SetLevelTime(int levelID)
    {
        // Levels outside 1 to 10 keep whatever text the label already had.
        switch (levelID)
        {
            case 1:
                timeText.text = "2:30";
                break;
            case 2:
                timeText.text = "2:00";
                break;
            case 3:
                timeText.text = "3:00";
                break;
            case 4:
                timeText.text = "3:30";
                break;
            case 5:
                timeText.text = "5:30";
                break;
            case 6:
                timeText.text = "6:30";
                break;
            case 7:
                timeText.text = "7:30";
                break;
            case 8:
                timeText.text = "8:30";
                break;
            case 9:
                timeText.text = "9:00";
                break;
            case 10:
                timeText.text = "9:30";
                break;
        }
    }
}
