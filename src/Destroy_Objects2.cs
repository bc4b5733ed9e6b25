using UnityEngine;

/// <summary>
/// Destroy_ objects2.
/// </summary>
public class Destroy_Objects2 : MonoBehaviour
{
    private GameObject Gosha;  //Игрок

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            Gosha = GameObject.FindWithTag("Player");  // Храним Гошу в переменной, чтоб не делать в цикле 
        }
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        if (GameObject.FindWithTag("Player") != null)
        {
            if (transform.position.x < Gosha.transform.position.x - 9f && GetComponent<Renderer>().isVisible == false) // Когда камера не на обьект, то его уничтожить
            {
                Destroy(gameObject);
            }
        }
    }
}
