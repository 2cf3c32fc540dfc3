/*
 * Spawns a random obstacle prefab at x = 30 and a random height between yMin and yMax, after a
 * random gap of frames.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
	public List<GameObject> obstacles;
	public List<GameObject> activeObstacles;
	public float yMin;
	public float yMax;
	public int nextObjectSpawn = 20;
	public int nextMin;
	public int nextMax;
	private int ticks = 0;

	// Start is called before the first frame update
	void Start()
	{
		activeObstacles = new List<GameObject>();
	}

	// Update is called once per frame
	void Update()
	{
		if (++ticks % nextObjectSpawn == 0)
		{
			CreateSpawnObject();
			// The integer Random.Range excludes nextMax, so with 10 and 20 the gaps are 10 to 19
			// frames; resetting ticks counts the new gap from now.
			nextObjectSpawn = Random.Range(nextMin, nextMax);
			ticks = 0;
		}
	}

	private void CreateSpawnObject()
	{
		var index = Random.Range(0, obstacles.Count);
		var obj = Instantiate(obstacles[index]);
		obj.transform.parent = gameObject.transform;
		var xPos = 30f;
		var yPos = Random.Range(yMin, yMax);
		obj.transform.position = new Vector3(xPos, yPos, 0);
		activeObstacles.Add(obj);
	}
}
