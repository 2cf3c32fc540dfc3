using System.Collections.Generic;
using UnityEngine;

public class WaterContainer : MonoBehaviour
{
	public GameObject waterTile;
	private float tileSize = 3;
	List<GameObject> waterTiles;
	// Start is called before the first frame update
	void Start()
	{
		// Builds a 10 by 4 grid of 3-unit tiles, with rows going down from the container's origin.
		for (int y = 0; y < 4; y++)
		{
			for (int x = 0; x < 10; x++)
			{
				var tile = Instantiate(waterTile);
				tile.transform.parent = gameObject.transform;
				tile.transform.localPosition = new Vector3(x * tileSize, -y * tileSize, 0);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
}
