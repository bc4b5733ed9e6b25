/*
 * Animates a dropped piece that flies up, falls and bounces three times about a randomized floor
 * height near its spawn point. While right_accel is set, it moves right at the player's speed only
 * until its first landing, and it removes itself once it is off screen behind the player.
 */
using UnityEngine;

public class Meat : MonoBehaviour {

    private float tempY;
    private int step;
    private float i;
    public bool right_accel;
    public float aiVelY = 3f;
    private float aiAccel = 0.1f;

    void Start () {

        // The floor sits up to half a unit above or below the spawn height.
        tempY = transform.position.y - Random.Range(-0.5f, 0.5f);
        step = 3;
        i = 1f;
        aiVelY = Random.Range(0f, aiVelY);
    }

    void Update () {

        if (GameObject.FindWithTag("Player") != null & step == 3 & right_accel == true) { transform.Translate(Vector3.right * GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * Time.deltaTime); }

        if (step > 0) {
            aiVelY = aiVelY - aiAccel;
            transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + aiVelY * Time.deltaTime, gameObject.transform.position.z);
        }

        // Each landing lowers step and bounces the piece back up, slowed by i; at zero, vertical
        // movement stops.
        if (transform.position.y <= tempY && aiVelY < 0f)
        {
            step--;
            // Over three landings i becomes 0.7, 0.4 and then 0.1, so a landing speed of -2 first
            // rebounds at 1.4.
            i = i - 0.3f;
            aiVelY = -aiVelY * i;
        }
        if (GameObject.FindWithTag("Player") != null)
        {
            if (transform.position.x < GameObject.FindWithTag("Player").GetComponent<Player_Control>().transform.position.x - 2f && GetComponent<Renderer>().isVisible == false) { Destroy(gameObject); }
        }
    }
}
