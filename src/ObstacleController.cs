/*
 * Spawns a random obstacle prefab at the fixed point (xPos, yPos) every nextObjectSpawn frames and
 * parents it here. It moves each tracked obstacle left until it passes x = -20 and is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObstacleController : MonoBehaviour
{
	public List<GameObject> obstacles;
	public List<GameObject> activeObstacles;
	public int nextObjectSpawn = 20;
	private int ticks = 0;
	public float speed;
	public float xPos;
	public float yPos;

	// Start is called before the first frame update
	void Start()
	{
		activeObstacles = new List<GameObject>();
	}

	// Update is called once per frame
	void Update()
	{
		// Counts frames, not time: with the default 20, spawns happen on frames 20, 40 and 60; the
		// value must be nonzero for the modulo.
		if (++ticks % nextObjectSpawn == 0)
		{
			CreateSpawnObject();
		}

		// Iterate backwards to allow removal
		for (int i = activeObstacles.Count - 1; i >= 0; i--)
		{
			var obstacle = activeObstacles[i];
			obstacle.transform.Translate(new Vector3(-speed * Time.deltaTime, 0, 0));
			if (obstacle.transform.position.x < -20)
			{
				Destroy(obstacle);
				activeObstacles.RemoveAt(i);
			}
		}
	}

	private void CreateSpawnObject()
	{
		var index = Random.Range(0, obstacles.Count);
		var obj = Instantiate(obstacles[index]);
		obj.transform.position = new Vector3(xPos, yPos, 0);
		obj.transform.parent = gameObject.transform;
		activeObstacles.Add(obj);
	}
}
