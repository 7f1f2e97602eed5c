using UnityEngine;

public class StartPosition : MonoBehaviour {
    public Transform nextPosition;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Any collider points the arrow at the next target, but only the player makes that target
    /// appear.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            nextPosition.gameObject.SetActive(true);
        }
       
        Arrow.target = nextPosition;
    }
}
