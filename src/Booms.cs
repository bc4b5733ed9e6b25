using UnityEngine;

/// <summary>
/// Booms.
/// </summary>
public class Booms : MonoBehaviour
{
    public GameObject boom;

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        Instantiate(boom, transform.position, transform.rotation);  // Создается жира
        Instantiate(boom, transform.position, transform.rotation);  // Создается жира
        Instantiate(boom, transform.position, transform.rotation);  // Создается жира
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {

    }
}
