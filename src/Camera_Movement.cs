using UnityEngine;

/// <summary>
/// Camera movement.
/// </summary>
public class Camera_Movement : MonoBehaviour
{
    private GameObject Gosha;

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        Gosha = GameObject.FindWithTag("Player"); // Храним Гошу в переменной, чтоб не делать в цикле 
    }
   
    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().music == 0)
        {
            gameObject.GetComponent<AudioSource>().Stop();
        }
        if (GameObject.FindWithTag("Player") != null)
        {
            transform.position = new Vector3(transform.position.x + (Gosha.GetComponent<Player_Control>().Gosha_speed) * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }
}
