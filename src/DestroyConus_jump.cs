using UnityEngine;

/// <summary>
/// Destroy conus_jump.
/// </summary>
public class DestroyConus_jump : MonoBehaviour
{

    private float aiVelY;   // Переменная задающая скорость взлета блоков
    private float tempY;    // Позиция по оси У
    private int step;
    private float i;
    private float aiAccel = 0.2f;  // Ускорение взлета блока
    private float rot;  // Атрибут для вращения

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            aiVelY = GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed + 0.5f;
        }
        tempY = transform.position.y;  // Такая же позиция по оси У
        step = 3;  // Полет блока Вверх/Вниз
        i = 1;  // Штраф с каждый взлетом блока уменьшается
        rot = Random.Range(0.3f, 0.1f);
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        if (step > 0)
        {
            rot = rot + 10 * Time.deltaTime;
            transform.Rotate(new Vector3(0, 0, rot));  // Поворот на оси Z
            aiVelY = aiVelY - aiAccel;
            transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + aiVelY * Time.deltaTime, gameObject.transform.position.z);
        }
        if (transform.position.y <= tempY) // Лимит по взлету блоков
        {
            step--;
            i -= 0.3f;
            if (GameObject.FindWithTag("Player") != null)
            {
                aiVelY = GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * i;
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
