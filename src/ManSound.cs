/*
 * While this object's renderer is visible, a timer counts down. When it runs out, a random fearMan
 * clip from the Level_Manager plays through the AudioSource on the SoundMan-tagged object, if
 * sound is 1. The timer then restarts.
 */
using UnityEngine;

public class ManSound : MonoBehaviour 
{
    private GameObject soundMan;

    private float timeSound = 4f;

	// Use this for initialization
	void Start () 
	{
        soundMan = GameObject.FindWithTag( "SoundMan" );
	}
	
	// Update is called once per frame
	void Update () 
	{
        if ( gameObject.GetComponent<Renderer>().isVisible ) 
        {
            if ( timeSound > 0 ) { timeSound -= 1f * Time.deltaTime; }
            else 
            {
                if (GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().sound == 1)
                {
                    // Random.Range(0, 3) yields index 0, 1 or 2, so fearMan needs at least three
                    // clips.
                    soundMan.GetComponent<AudioSource>().PlayOneShot( GameObject.FindWithTag( "Manager" ).GetComponent<Level_Manager>().fearMan[ Random.Range( 0, 3 ) ] );
                }
                
                // The first wait is a fixed 4 seconds; later waits are random between 4 and 8.
                timeSound = Random.Range( 4f, 8f );
            }
        }
	}
}
