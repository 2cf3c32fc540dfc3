using UnityEngine;

public class PlayerPickup : MonoBehaviour
{
	public Player player;
	// Start is called before the first frame update
	void Start()
	{
		// Needs a Player on the parent; pickups this child collider touches score there.
		player = transform.parent.GetComponent<Player>();
	}

	// Update is called once per frame
	void Update()
	{
		
	}
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Pickup"))
		{
			other.gameObject.SetActive(false);
			player.PickupObject();
		}
	}
}
