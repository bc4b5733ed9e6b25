using UnityEngine;
using UnityEngine.SceneManagement;

using Random = UnityEngine.Random;

public class LoadMenu : MonoBehaviour
{
    public GameObject audioMovie;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Loads the scene at build index 1, so the build order must keep the menu there.
    /// </summary>
    void loadMenuGame()
    {
        Application.LoadLevel(1);
    }
}
