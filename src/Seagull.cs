/*
 * Flies forward along its own left direction, turning toward the object named Fish only while that
 * object is more than 5 units away, to its left, and above y = 5. It destroys itself past x = -30.
 */
using UnityEngine;

public class Seagull : MonoBehaviour
{
	public GameObject fish;
	public float vx;
	public float vy;
	public float speed = 5f;
	// Start is called before the first frame update
	void Start()
	{
		fish = GameObject.Find("Fish");
	}

	// Update is called once per frame
	void Update()
	{
		vx = 0;
		vy = 0;
		var direction = transform.position - fish.transform.position;
		var angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		if (direction.magnitude > 5 && fish.transform.position.x < transform.position.x && fish.transform.position.y > 5)
		{
			transform.eulerAngles = new Vector3(0, 0, angle);
		}

		transform.position += transform.rotation * Vector3.left * speed * Time.deltaTime;

		if (transform.position.x < -30)
		{
			Destroy(gameObject);
		}
	}
}
