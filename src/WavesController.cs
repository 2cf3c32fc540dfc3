using UnityEngine;

public class WavesController : MonoBehaviour
{
	public float speed;
	public float tileSize;
	Vector3 startPosition;
	// Start is called before the first frame update
	void Start()
	{
		startPosition = transform.position;
	}

	// Update is called once per frame
	void Update()
	{
		// The offset wraps every scaled tile width, so a tile of width 3 at scale 2 snaps back
		// after 6 units.
		float newPosition = Mathf.Repeat(speed * Time.time, tileSize * transform.localScale.x);
		transform.position = startPosition + Vector3.left * newPosition;
	}
}
