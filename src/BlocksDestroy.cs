/*
 * Replaces a block with its broken pieces. When the component first runs, Start picks a spawn
 * offset from the block's name, instantiates PieceObject there and destroys the block. Explosion
 * and BoomThick trigger this by enabling the component on the parent of a collider tagged Block.
 * Unity calls Start only once per component.
 */
using UnityEngine;

/// <summary>
/// Blocks destroy.
/// </summary>
public class BlocksDestroy : MonoBehaviour
{
    /// <summary>
    /// Prefab for the broken pieces, spawned at the offset of whichever name matches.
    /// </summary>
    public GameObject PieceObject;

    /// <summary>
    /// Init.
    /// </summary>
    void Start()
    {
        // Each name is compared with and without the "(Clone)" suffix that Unity adds to
        // instantiated copies. A name that matches none of them spawns nothing, but the block is
        // still destroyed.
        if (gameObject.name == "concrete block2(Clone)" || gameObject.name == "concrete block2")
        {
            Instantiate(PieceObject, new Vector3(transform.position.x - 1.1f, transform.position.y, transform.position.z), transform.rotation);
        }
        if (gameObject.name == "concrete-block1(Clone)" || gameObject.name == "concrete-block1")
        {
            Instantiate(PieceObject, new Vector3(transform.position.x - 0.3f, transform.position.y, transform.position.z), transform.rotation);
        }
        if (gameObject.name == "trashcan3(Clone)" || gameObject.name == "trashcan3")
        {
            Instantiate(PieceObject, new Vector3(transform.position.x - 2.2f, transform.position.y + 1.2f, transform.position.z), transform.rotation);
        }
        if (gameObject.name == "trashcan1,2(Clone)" || gameObject.name == "trashcan1,2")
        {
            Instantiate(PieceObject, new Vector3(transform.position.x - 0.6f, transform.position.y + 1.2f, transform.position.z), transform.rotation);
        }
        if (gameObject.name == "trashcan2(Clone)" || gameObject.name == "trashcan2")
        {
            Instantiate(PieceObject, new Vector3(transform.position.x, transform.position.y + 0.8f, transform.position.z), transform.rotation);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Updates frame.
    /// </summary>
    void Update()
    {

    }
}
