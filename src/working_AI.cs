/*
 * Makes a worker hop in place on his lane. Each frame, unless his AI is a zombie, his upward speed
 * drops by 0.2 (per frame, not per second). On falling back to his starting height he is put back
 * there and bounces up at 3.
 */
using UnityEngine;

public class working_AI : MonoBehaviour {
	public float aiVelY;
	private float aiAccel = 0.2f;
	private float aiPosY;

	void Start () {
		aiPosY = this.gameObject.transform.position.y;
	}

	void Update () {
		//прыжки рабочего на своей линии
		if(!GetComponent<AI>().zombie)
		{
			aiVelY = aiVelY - aiAccel;
			transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y + aiVelY*Time.deltaTime, this.gameObject.transform.position.z);
			if(this.gameObject.transform.position.y <= aiPosY)
			{
				transform.position = new Vector3(this.gameObject.transform.position.x, aiPosY, this.gameObject.transform.position.z);
				aiVelY = 3;
			}
		}
	}
}
