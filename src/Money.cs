/*
 * While anim is set, moves the object up at 4 and left at 2 units per second.
 */
using UnityEngine;

public class Money : MonoBehaviour {


    public bool anim;

	void Start () {
	
	}

    void Update () {

        if (anim) { gameObject.transform.position = new Vector3(transform.position.x-2f * Time.deltaTime, transform.position.y+4f * Time.deltaTime, transform.position.z); }

    }
}
