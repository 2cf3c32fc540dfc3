/*
 * Spawns randomly chosen cloud prefabs at xPos and at a height shaped by a curve, optionally drops
 * ones that overlap existing clouds, and scales the rest. It then scrolls every tracked cloud left
 * until it passes x = -20, where the cloud is destroyed. At most one spawn attempt happens per
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudController : MonoBehaviour
{
	public List<GameObject> clouds;
	private List<GameObject> activeClouds;
	private int ticks;
	public bool canOverlap = true;
	public float probabilityOfSpawning;
	public float rangeUpwards;
	public float minScale;
	public float maxScale;
	public float yHeight = 0f;
	public float xPos;
	public AnimationCurve cloudDistribution;
	public float speed;
	private GameObject nextObject;
	// Start is called before the first frame update
	void Start()
	{
		activeClouds = new List<GameObject>();
	}

	// Update is called once per frame
	void Update()
	{
		ticks++;
		var chanceOfDrawing = Random.Range(0, 100f);
		var index = Random.Range(0, clouds.Count);

		// The roll in [0,100) must exceed probabilityOfSpawning, so a value of 90 gives about a
		// 10% attempt each frame.
		if (nextObject == null && chanceOfDrawing > probabilityOfSpawning)
		{
			var cloudToDraw = Instantiate(clouds[index]);
			// Random.value is fed through cloudDistribution, so the curve shapes how heights
			// spread above yHeight; a curve output of 0.5 with rangeUpwards 4 puts the cloud 2
			// units up.
			var yPos = yHeight + cloudDistribution.Evaluate(Random.value) * rangeUpwards;
			cloudToDraw.transform.position = new Vector3(xPos, yPos, 0);
			cloudToDraw.transform.parent = gameObject.transform;
			var shouldSpawn = true;
			if (!canOverlap)
			{
				// Overlap uses the axis-aligned bounds of each PolygonCollider2D; a rejected cloud
				// is destroyed in the same frame and never tracked.
				var bounds = cloudToDraw.GetComponent<PolygonCollider2D>().bounds;
				for (int i = 0; i < activeClouds.Count; i++)
				{
					var otherBounds = activeClouds[i].GetComponent<PolygonCollider2D>().bounds;
					Debug.Log("My bounds: " + bounds.size + ", other: " + otherBounds.size);
					if (otherBounds.Intersects(bounds))
					{
						Destroy(cloudToDraw);
						shouldSpawn = false;
						break;
					}
				}
			}

			if (shouldSpawn)
			{
				var scale = Random.Range(minScale, maxScale);
				cloudToDraw.transform.localScale = new Vector3(scale, scale, scale);
				activeClouds.Add(cloudToDraw);
			}
		}

		// Iterate backwards to allow removal
		for (var i = activeClouds.Count - 1; i >= 0; i--)
		{
			var cloud = activeClouds[i];
			cloud.transform.position += new Vector3(-speed * Time.deltaTime, 0, 0);
			if (cloud.transform.position.x < -20)
			{
				Destroy(cloud);
				activeClouds.RemoveAt(i);
			}
		}
	}
}
