/*
 * Starts the camera centered on the player, then each frame follows only the player's height,
 * clamped between yMin and yMax.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	public GameObject player;
	public float yMax;
	public float yMin;
	// Start is called before the first frame update
	void Start()
	{
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
	}

	private void LateUpdate()
	{
		var newYPos = player.transform.position.y;
		if (player.transform.position.y > yMax)
		{
			newYPos = yMax;
		}
		// This check runs after the yMax one, so yMin wins if the band is inverted.
		if (newYPos < yMin)
		{
			newYPos = yMin;
		}
		transform.position = new Vector3(transform.position.x, newYPos, transform.position.z);
	}
}
