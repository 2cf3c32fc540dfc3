using System.Collections.Generic;
using UnityEngine;

public class PlanktonContainer : MonoBehaviour
{
	private List<GameObject> planktonList;
	// Start is called before the first frame update
	void Start()
	{
		planktonList = new List<GameObject>();
	}

	// Update is called once per frame
	void Update()
	{
		// Walks the list backwards so entries can be removed during the pass.
		for (var i = planktonList.Count - 1; i >= 0; i--)
		{
			var plankton = planktonList[i];
		}
	}
}
