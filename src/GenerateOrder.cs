using UnityEngine;

using Random = UnityEngine.Random;

public class GenerateOrder : MonoBehaviour
{

    public Transform point;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // Objects higher on screen draw behind lower ones. A screen y of 300 gives sortingOrder
        // -300. Uses point when it is assigned, otherwise this object's position.
        if (point != null)
            GetComponent<Renderer>().sortingOrder = -(int)(Camera.main.WorldToScreenPoint(point.position).y);
        else
            GetComponent<Renderer>().sortingOrder = -(int)(Camera.main.WorldToScreenPoint(transform.position).y);
    }
}
