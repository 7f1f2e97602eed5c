/*
 * Turns a trigger zone into a timed objective: the player must stay inside while a countdown runs.
 * When it runs out, the zone reveals a box, points the arrow at the next position, flashes a
 * picked-up item image and switches itself off.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Reached : MonoBehaviour {

    public GameObject box;
    public GameObject player;
    public Transform nextPosition;
    bool isPassed = false;
    public GameObject loadingBar;
    public Image itemPicked;
    float Timing = 4;
    void Awake()
    {
        // When ads are on, the banner is hidden for gameplay as soon as this zone wakes.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 0)
        {
            MoPubAds.hideBanner();
        }
	}
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () {
        if (Timing < 0.5f)
        {
            BikeStart();
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (!isPassed)
        {
            loadingBar.SetActive(true);
        }
        
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            loadingBar.SetActive(true);
            // Counts down while Timing is above 0.4; on the next stay step at or below it, the
            // objective completes. Starting from 4, that takes about 3.6 s of staying inside the
            // zone.
            if (Timing > 0.4)
            {
                Timing -= Time.deltaTime;
            }
            else if (Timing < 0.5)
            {
                box.SetActive(true);
                loadingBar.SetActive(false);
                isPassed = true;
                objectiveReached();
            }
            
        }
    }
    void objectiveReached()
    {
        loadingBar.SetActive(false);
        Arrow.target = nextPosition;
        nextPosition.gameObject.SetActive(true);
        itemPicked.gameObject.SetActive(true);
        // The image hides itself: this zone's own coroutines stop when it turns off below.
        itemPicked.StartCoroutine(WaitForText(3));
        itemPicked.GetComponent<Animation>().Play();
        // Turning this object off stops further trigger callbacks, so completion runs only once.
        gameObject.SetActive(false);
    }
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Leaving restarts the hold from 3, not 4, so a second attempt needs about 2.6 s
            // inside.
            Timing = 3f;
            loadingBar.SetActive(false);
        }
    }
    void BikeStart()
    {
    }
    IEnumerator WaitTime(float waitTime = 3.0f)
    {
        box.SetActive(true);
        isPassed = true;
        yield return new WaitForSeconds(waitTime);
    }
    IEnumerator WaitForText(float waitTime = 3.0f)
    {
        yield return new WaitForSeconds(waitTime);
        itemPicked.gameObject.SetActive(false);
    }
}
