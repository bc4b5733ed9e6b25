/*
 * Draws this renderer one sorting order above the root object's renderer each frame, and spawns
 * the Lusha prefab slightly right of and below itself whenever LushaU runs.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class LayerKislota : MonoBehaviour
{
    public GameObject Lusha;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Renderer>().sortingOrder = transform.root.gameObject.GetComponent<Renderer>().sortingOrder + 1;
    }

    void LushaU()
    {
        Instantiate(Lusha, new Vector3(transform.position.x + 0.1f, transform.position.y - 0.2f, transform.position.z), transform.rotation);

    }
}
