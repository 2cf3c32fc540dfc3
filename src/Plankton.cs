using UnityEngine;

public class Plankton : MonoBehaviour
{
	int ctr;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Spins at 100 degrees per second about z, regardless of frame rate.
		transform.Rotate(new Vector3(0, 0, 100) * Time.deltaTime);
	}
}
