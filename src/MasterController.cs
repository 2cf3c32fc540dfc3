using UnityEngine;

/// <summary>
/// Holds speedMultiplier, 1 by default; Start and Update do nothing.
/// </summary>
public class MasterController : MonoBehaviour
{
	public float speedMultiplier = 1.0f;
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}
}
