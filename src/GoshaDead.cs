/*
 * Plays the player's death: the object spins ever faster and arcs up then down, with its forward
 * speed taken from Player_Control and decaying over time. Once it drops below the height it
 * started at, it spawns blood and a corpse copied from the object tagged "Dead", then deactivates
 * itself.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class GoshaDead : MonoBehaviour
{

    private float xVel;

    private float yVel = 3;

    private float rot = 0.1f;

    private float tempY;

    private GameObject deadGosha;

    // Use this for initialization
    void Start()
    {
        xVel = GetComponent<Player_Control>().Gosha_speed;

        tempY = transform.position.y;

        deadGosha = GameObject.FindWithTag("Dead");
    }

    // Update is called once per frame
    void Update()
    {
        // The arc ends when y falls below the start height; yVel starts at 3 and loses 0.1 per
        // frame rather than per second, so the arc's length depends on frame rate.
        if (transform.position.y >= tempY)
        {
            gameObject.GetComponent<Animator>().Play("death_gosha");

            rot += (2f * Time.deltaTime);



            transform.Rotate(new Vector3(0, 0, -rot));
            xVel -= (1f * Time.deltaTime);

            yVel -= 0.1f;

            transform.position = new Vector3(transform.position.x + xVel * Time.deltaTime, transform.position.y + yVel * Time.deltaTime, transform.position.z);
        }
        else
        {
            Instantiate(GetComponent<Player_Control>().blood2, new Vector3(transform.position.x, transform.position.y+0.2f, transform.position.z), GetComponent<Player_Control>().blood2.transform.rotation);
            Instantiate(deadGosha, new Vector3(transform.position.x, transform.position.y - 0.2f, transform.position.z), deadGosha.transform.rotation);

            gameObject.SetActive(false);
        }
    }
}
