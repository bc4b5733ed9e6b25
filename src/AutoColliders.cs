/*
 * Sits on a child collider of a car and passes its triggers to the parent's AutoAI. Blocks cost a
 * life and enable the block parent's BlocksDestroy, and humans are removed with the car's blood2
 * effect. A player in none of the deadRink, Hulk or timeImmortal states is destroyed outright
 * here, instead of switching to GoshaDead as AutoAI does.
 */
using UnityEngine;

public class AutoColliders : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D coll) {

		if(GameObject.FindWithTag("Player")!=null)
		{
			if(coll.transform.gameObject.tag=="Block")
			{
				transform.parent.gameObject.GetComponent<AutoAI>().life--;
				coll.transform.parent.gameObject.GetComponent<BlocksDestroy>().enabled=true;
			}
			if(coll.transform.gameObject.tag=="Human")
			{
				Instantiate(transform.gameObject.transform.parent.gameObject.GetComponent<AutoAI>().blood2,new Vector3(coll.transform.position.x,coll.transform.position.y+0.2f,coll.transform.position.z), coll.transform.rotation);
				Destroy(coll.gameObject);
			}
			if(coll.transform.gameObject.tag=="Player")
			{
				// deadRink is traded for two seconds of timeImmortal, which also spares the player
				// from the check below.
				if(coll.transform.gameObject.GetComponent<Player_Control>().deadRink)
				{
					coll.transform.gameObject.GetComponent<Player_Control>().timeImmortal=true;
					coll.transform.gameObject.GetComponent<Player_Control>().timeImm = 2.0f;
					coll.transform.gameObject.GetComponent<Player_Control>().deadRink=false;
				}

				if(coll.transform.gameObject.GetComponent<Player_Control>().Gosha_Hulk)
				{
					transform.parent.gameObject.GetComponent<AutoAI>().life-=1;
				}

				if(!coll.transform.gameObject.GetComponent<Player_Control>().deadRink && !coll.transform.gameObject.GetComponent<Player_Control>().Gosha_Hulk && !coll.transform.gameObject.GetComponent<Player_Control>().timeImmortal)
				{
					Instantiate(transform.gameObject.transform.parent.gameObject.GetComponent<AutoAI>().blood2,new Vector3(coll.transform.position.x,coll.transform.position.y+0.2f,coll.transform.position.z), coll.transform.rotation);
					Destroy(coll.gameObject);
				}
			}
		}
	}
}
