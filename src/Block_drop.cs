using UnityEngine;

/// <summary>
/// Block drop.
/// </summary>
public class Block_drop : MonoBehaviour
{
    private float temp_positionY;   // Позиция по оси У
    private float VelX; // Переменная задающая скорость по Х
    private float VelY = 0f;
    private float aiAccel = 0.1f;  // Ускорение взлета мяса

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        gameObject.AddComponent<Rigidbody2D>();
        if (gameObject.GetComponent<Collider2D>() != null)
        {
            gameObject.GetComponent<Collider2D>().isTrigger = true;
        }
        VelX = GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * 0.5f;
        VelY = Random.Range(-0.5f, 0.5f);
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        VelX = VelX - aiAccel;
        if (transform.position.x <= transform.position.x + VelX)
        {
            transform.position = new Vector3(transform.position.x + VelX * Time.deltaTime, transform.position.y + VelY * Time.deltaTime, transform.position.z);   // Полет жиры в начале(видимое) 
        }
    }

    /// <summary>
    /// Raises the trigger enter2 d event.
    /// </summary>
    /// <param name="coll">Coll.</param>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.gameObject.tag == "Human") // если шар попадает в человека
        {
            Instantiate(GameObject.FindWithTag("Player").GetComponent<Player_Control>().blood2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать кровь
            Instantiate(GameObject.FindWithTag("Player").GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
            Instantiate(GameObject.FindWithTag("Player").GetComponent<Player_Control>().meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
            Destroy(coll.gameObject);   // Уничтожить человека
            GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += 1;   // Добавить очко
        }
    }
}
