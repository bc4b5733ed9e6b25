/*
 * While this object's renderer is visible, a timer counts down. When it runs out, a random
 * fearGirl clip from the Level_Manager plays through the AudioSource on the SoundGirl-tagged
 * object, if sound is 1. The timer then restarts.
 */
using UnityEngine;

public class GirlSound : MonoBehaviour 
{
    private GameObject soundGirl;
    private float timeSound = 4f;

	// Use this for initialization
	void Start () 
	{
        soundGirl = GameObject.FindWithTag( "SoundGirl" );
	}
	
	// Update is called once per frame
	void Update () 
	{
        // The countdown pauses while no camera sees the renderer, so it resumes where it left off.
        if ( gameObject.GetComponent<Renderer>().isVisible ) 
        {
            if ( timeSound > 0 ) { timeSound -= 1f * Time.deltaTime; }
            else 
            {
                if (GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().sound == 1)
                {
                    soundGirl.GetComponent<AudioSource>().PlayOneShot( GameObject.FindWithTag( "Manager" ).GetComponent<Level_Manager>().fearGirl[ Random.Range( 0, 3 ) ] );
                }
                
                // The first wait is a fixed 4 seconds; later waits are random between 4 and 8.
                timeSound = Random.Range( 4f, 8f );
            }
        }
	}
}
