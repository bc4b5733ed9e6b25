using UnityEngine;

/// <summary>
/// Bullet vel.
/// </summary>
public class BulletVel : MonoBehaviour
{
    public GameObject trace;
    private float time = 0.005f;

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-2f, Random.Range(-0.2f, 0.2f)); // Полет мяса со скоростью 2 влево
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        time -= 0.3f * Time.deltaTime;
        if (time <= 0)
        {
            Instantiate(trace, new Vector3(transform.position.x + 0.03f, transform.position.y, transform.position.z), transform.rotation);
            time = 0.005f;
        }
        if(GameObject.FindWithTag("Player") == null)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-20, 0f); // Полет мяса со скоростью 20 влево
        }
    }
}
