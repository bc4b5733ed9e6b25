/*
 * When a trigger touches an object tagged "Human", spawns the contamination prefab from the
 * Level_Manager on the object tagged "Manager" and attaches it to that human. It then adds a
 * random score bonus.
 */
using UnityEngine;

using Random = UnityEngine.Random;

public class Infected : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.transform.gameObject.tag == "Human")
        {
            // Spawned 0.3 above the human and parented to it, so the effect follows the human as
            // it moves.
            GameObject infected = (GameObject)Instantiate(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().Contamination, new Vector3(coll.transform.position.x, coll.transform.position.y + 0.3f, coll.transform.position.z), coll.transform.rotation);
            infected.transform.parent = coll.gameObject.transform;

            // Only the first true upgrade flag counts. The points doubler adds 28 to 31, the money
            // doubler 55 to 74, and no upgrade 13 to 24, because the integer Random.Range excludes
            // its maximum.
            if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().upgradePointsX2)
            {
                GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += Random.Range(28, 32);
            }
            else if(GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().upgradeMoneyX2)
            {
                GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += Random.Range(55, 75);
            }
            else
            {
                GameObject.FindWithTag("Manager").GetComponent<Level_Manager>().score += Random.Range(13, 25);
            }
        }
    }
}
