using UnityEngine;

/// <summary>
/// Boom thick.
/// </summary>
public class BoomThick : MonoBehaviour
{
    private float tempY;    // Позиция по оси У
    private int step;
    private float i;
    public float aiVelY = 3;    // Переменная задающая скорость полета мяса
    public bool right_accel;
    private float aiAccel = 0.1f; // Ускорение взлета мяса

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        tempY = transform.position.y - Random.Range(-0.5f, 0.5f);   // Рандомная позиция полета мяса
        step = 3;   // Полет жиры вверх/вправо-вниз/вправо(ближнее)-исчезновение
        i = 1;  // Штраф (каждый раз уменьшается по ходу полета, для улучшения визуализации)
        aiVelY = Random.Range(0, aiVelY);   // Рандомная скорость полета фрагментов мяса
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            if (step == 3)
            {
                if (right_accel == true)
                {
                    transform.Translate(Vector3.right * GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed * Time.deltaTime);    // Фрагменты жиры летят вперед по оси Х
                }
            }
            if (step > 0)
            {
                aiVelY = aiVelY - aiAccel;
                transform.position = new Vector3(gameObject.transform.position.x + (GameObject.FindWithTag("Player").GetComponent<Player_Control>().Gosha_speed + 2) * Time.deltaTime, gameObject.transform.position.y + aiVelY * Time.deltaTime , gameObject.transform.position.z);
            }
            if (transform.position.y <= tempY)
            {
                if (aiVelY < 0) // Если фрагменты мяса падают
                {
                    step--;
                    i -= 0.3f;
                    aiVelY = -aiVelY * i;
                    gameObject.GetComponent<Animator>().Play("mjaso_boom");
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

    /// <summary>
    /// Raises the trigger enter2 d event.
    /// </summary>
    /// <param name="coll">Coll.</param>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            if (coll.transform.gameObject.tag == "Block") //если жира попала в блок
            {
                coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled = true; // Вкл скрипт разрушения блока
            }
            if (coll.transform.gameObject.tag == "Human") // если жира попадает в человека
            {
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().blood2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать кровь
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Instantiate(GameObject.FindWithTag("Player").gameObject.GetComponent<Player_Control>().meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  // Создать мясо
                Destroy(coll.gameObject);   // Уничтожить человека
            }
        }
    }
}
