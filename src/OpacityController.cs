using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// Has only an empty Start, so it changes nothing at runtime.
/// </summary>
public class OpacityController : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}
}
