using UnityEngine;

public class Splash : MonoBehaviour
{
	public float speed;
	SpriteRenderer sprite;
	public float alphaSpeed;
	// Start is called before the first frame update
	void Start()
	{
		sprite = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		transform.position = transform.position + Vector3.left * speed * Time.deltaTime;
		sprite.color =
			new Color(sprite.color.r, sprite.color.g, sprite.color.b,
				sprite.color.a - alphaSpeed * Time.deltaTime);
		// Removed as soon as it fades to zero alpha or drifts past x = -20.
		if (transform.position.x < -20 || sprite.color.a <= 0)
		{
			Destroy(gameObject);
		}
	}
}
