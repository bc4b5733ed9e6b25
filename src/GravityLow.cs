/*
 * Makes an object bounce and spin down to a floor set randomly within 0.3 of its start height.
 * Each landing decrements step and relaunches it upward at the player's speed times a shrinking
 * factor i. Motion stops once step reaches zero. The object is destroyed when it is more than 2
 * units behind the player and off-screen.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class GravityLow : MonoBehaviour
{
    public float aiVelY = 3;

    private float aiAccel = 0.1f;

    public float rot = 0.1f;

    private float tempY;

    public int step;

    public float i;


    // Use this for initialization
    void Start()
    {
        tempY = transform.position.y - Random.Range(-0.3f, 0.3f);
        step = 3;
        i = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (step > 0)
        {
            rot += (10f * Time.deltaTime);
            if (step == 2)
            {
                rot -= 0.2f;
            }
            transform.Rotate(new Vector3(0, 0, rot));
            aiVelY -= aiAccel;

            transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + aiVelY * Time.deltaTime, gameObject.transform.position.z);
        }

        // A landing needs both a low position and downward velocity, so one bounce counts only
        // once; i goes 0.7, 0.4, 0.1, so each relaunch is weaker.
        if (transform.position.y <= tempY && aiVelY < 0)
        {
            step--;
            i -= 0.3f;
            if (GameObject.FindWithTag("Player") != null)
            {
                aiVelY = GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * i;
            }
        }

       

        if(GameObject.FindWithTag("Player") != null) {
            if (transform.position.x < GameObject.FindWithTag("Player").GetComponent<Player_Control>().transform.position.x - 2)
            {
                if (!GetComponent<Renderer>().isVisible)
                {
                    Destroy(gameObject);
                }

            }
        }
    }
}
