using UnityEngine;

/// <summary>
/// Block explose.
/// </summary>
public class BlockExplos : MonoBehaviour
{
    private float tempY;  // Позиция по оси У
    private int step;
    private float i;
    public float aiVelX;
    public float aiVelY = 3;  // Переменная задающая скорость взлета мяса
    public bool right_accel;
    private float aiAccel = 0.1f;  // Ускорение взлета мяса

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        tempY = transform.position.y - Random.Range(-0.3f, 0.3f);  // Рандомная позиция полета мяса
        step = 3;  // Полет 'жиры' вверх/вправо - вниз/вправо - исчезновение
        i = 1;  // Штраф (каждый раз уменьшается по ходу полета, для улучшения визуализации)
        aiVelY = Random.Range(0, aiVelY);  // Рандомная скорость полета фрагментов мяса
        if (GameObject.FindWithTag("Player") != null)
        {
            aiVelX = Random.Range(GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed - 1f, GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed + 2f);  // Рандомная скорость полета фрагментов мяса
        }
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            aiVelX = aiVelX - aiAccel;
            if (aiVelX <= 0)
            {
                aiVelX = 0;
            }
            if (step == 3)
            {
                if (right_accel == true)
                {
                    transform.Translate(Vector3.right * GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * Time.deltaTime); // Фрагменты летят вперед по оси Х
                }
            }
            if (step > 0)
            {
                aiVelY = aiVelY - aiAccel;
                transform.position = new Vector3(gameObject.transform.position.x + aiVelX * Time.deltaTime, gameObject.transform.position.y + aiVelY * Time.deltaTime, gameObject.transform.position.z);
            }
            if (transform.position.y <= tempY)
            {
                if (aiVelY < 0) // Если фрагменты мяса падают
                {
                    step--;
                    i -= 0.3f;
                    aiVelY = -aiVelY * i;
                }
            }
            if (GameObject.FindWithTag("Player") != null)
            {
                if (transform.position.x < GameObject.FindWithTag("Player").GetComponent<Player_Control>().transform.position.x - 2f && GetComponent<Renderer>().isVisible == false) // Когда камера не на обьект, то его уничтожить
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}
