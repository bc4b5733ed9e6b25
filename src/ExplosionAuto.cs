using UnityEngine;

public class ExplosionAuto : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Runs every frame, so this object needs an Animator with a state named mjaso_boom.
        gameObject.GetComponent<Animator>().Play("mjaso_boom");
	}
}
