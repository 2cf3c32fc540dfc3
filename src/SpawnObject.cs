using UnityEngine;

public class SpawnObject : MonoBehaviour
{
	public int ticks;
	public GameObject spawnObject;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Counts frames since Start; spawnObject is only held as a reference.
		ticks++;
	}
}
