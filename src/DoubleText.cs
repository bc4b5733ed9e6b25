using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Double text.
/// </summary>
public class DoubleText : MonoBehaviour
{
    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {

    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {
        gameObject.GetComponent<Text>().text = transform.parent.gameObject.GetComponent<Text>().text;
    }
}
