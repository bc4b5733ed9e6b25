/*
 * Plays one of two random clips from this object's AudioSource on a repeating random timer. The
 * timer rearms each time it runs out, even when the Level_Manager's sound flag is not 1.
 */
using UnityEngine;

public class AutoPick : MonoBehaviour 
{
    public float timerAutoPick = 5f;
    private float timerAuto;

    public AudioClip[] sounds = new AudioClip[2];

	// Use this for initialization
	void Start () 
	{
        // With the default of 5, the first delay falls between 5 and 9 seconds.
        timerAuto = Random.Range( timerAutoPick, timerAutoPick + 4f );
	}
	
	// Update is called once per frame
	void Update () 
	{
        if ( timerAuto > 0 ) { timerAuto -= 1f * Time.deltaTime; }
        else 
        {
            if ( GameObject.FindWithTag( "Manager" ).GetComponent<Level_Manager>().sound == 1 )
            {
                // The integer Random.Range excludes its upper bound, so only index 0 or 1 is
                // picked.
                GetComponent<AudioSource>().PlayOneShot( sounds[ Random.Range( 0, 2 ) ] );
            }
            
            timerAuto = Random.Range( timerAutoPick, timerAutoPick + 4f );
        }
	}
}
