/*
 * Holds the player's bike still for a short start countdown. Timing drops from 3 by frame time,
 * and once it reaches 0.4 or below, the BikeControl component on player is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TimeCounter : MonoBehaviour {

    float Timing = 3;
    float TimerForMinutes;
    float TimerForSeconds;

    public GameObject player;
    Text TimerMinutesText;
    public GameObject can;
    

    bool isAdDisplayed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Timing > 0.4)
        {
            Timing -= Time.deltaTime;
            // Splits the remaining time into minutes and whole seconds; for example, 2.7 gives 0
            // and 2.
            TimerForMinutes = Mathf.Floor(Timing / 60);
            TimerForSeconds = Mathf.Floor(Timing % 60);
        }
        else if (Timing < 0.5)
        {
            // Called on every frame after the countdown ends, and each call enables BikeControl
            // again.
            GameStart();
        }
	}
    void GameStart()
    {
       
            Debug.Log("GO");
            StartCoroutine(WaitTime(1.0f)); 
        

    }
    IEnumerator WaitTime(float waitTime)
    {
        player.GetComponent<BikeControl>().enabled = true;
        yield return new WaitForSeconds(waitTime);
    }
}
