using UnityEngine;

/// <summary>
/// Explosion.
/// </summary>
public class Explosion : MonoBehaviour
{
    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        gameObject.AddComponent<AudioSource>();
        if (GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().sound == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().FattyExplosion[Random.Range(0, 3)]);
        }
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Raises the trigger enter2 d event.
    /// </summary>
    /// <param name="coll">Coll.</param>
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.gameObject.tag == "Block") // Если взрывная сила задевает блок
        {
            coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled = true; // Блок разбивается на части
        }
        if (coll.transform.gameObject.tag == "Human") // Если взрывная сила задевает коллайдер человека
        {
            GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().colOtherHumanFromExplosion += 1;  // Увеличиваем счетчик убийств
            if (coll.transform.gameObject.name == "Thick01(Clone)")
            {
                coll.transform.gameObject.GetComponent<Animator>().Play("thick_boom");  // Запускается анимация взрыва жирдяя
                GameObject.FindGameObjectWithTag("Manager").GetComponent<Level_Manager>().score += 1; // И в любом случаем, за убийство дают 1 очко
            }
            else
            {
                if (GameObject.FindWithTag("Player") != null)
                {
                    Instantiate(GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Control>().blood2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  //Создается кровь
                    Instantiate(GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Control>().meat1, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  //Создается кусок мяса
                    Instantiate(GameObject.FindGameObjectWithTag("Player").GetComponent<Player_Control>().meat2, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.2f, coll.transform.position.z), coll.transform.rotation);  //Создается кусок мяса
                    Destroy(coll.gameObject);   // Разбирается в щепки коллайдер человека
                    GameObject.FindGameObjectWithTag("Manager").GetComponent<Level_Manager>().score += 1; // И в любом случаем, за убийство дают 1 очко
                }
            }
        }
    }
}
