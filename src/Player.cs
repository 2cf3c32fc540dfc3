/*
 * Moves the player by the hand-kept velocities vx and vy. Update reads the Jump axis and sets vy
 * from gravity, a single jump, or swimming. LateUpdate applies vx and vy and tilts the sprite by
 * the sign of vy. Trigger hits switch the water state, count pickups or latch onto a seagull.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	public float gravity;
	public float jumpHeight;
	public float waterVelocity;
	public float vy;
	public float vx;
	public bool isJumping;
	public bool inWater;
	SpriteRenderer spriteRenderer;
	Animator animator;
	Rigidbody2D rigidBody;
	public int score;
	public GameObject splashPrefab;
	public Text scoreText;
	public Text gameOverText;
	public GameObject seagull;

	// Start is called before the first frame update
	void Start()
	{
		vy = 0;
		isJumping = false;
		spriteRenderer = GetComponent<SpriteRenderer>();
		animator = GetComponent<Animator>();
		rigidBody = GetComponent<Rigidbody2D>();
		scoreText.text = "Score: " + score;
	}

	// Update is called once per frame
	void Update()
	{
		var jump = Input.GetAxis("Jump");
		if (inWater)
		{
			// In water there is no momentum: holding Jump rises at waterVelocity, and releasing it
			// sinks at the same speed.
			vy = jump > 0 ? waterVelocity : -waterVelocity;
		}
		else
		{
			vy -= gravity;
		}


		// A new jump needs the axis to return to zero first, because isJumping clears only when
		// jump is 0; above y = 12 isJumping is forced on.
		if (!inWater && !isJumping && jump > 0)
		{
			isJumping = true;
			vy = jumpHeight;
		}

		if (jump == 0)
		{
			isJumping = false;
		}

		var position = transform.position;
		// Runs before LateUpdate moves the player, so this clamps last frame's result to y = -8;
		// the two-argument vector also sets z to 0.
		if (position.y < -8)
		{
			vy = 0;
			transform.position = new Vector3(transform.position.x, -8);
		}

		if (transform.position.y > 12)
		{
			isJumping = true;
		}

		if (transform.position.x < -12)
		{
			GameOver();
		}

	}

	private void LateUpdate()
	{
		transform.position += new Vector3(vx * Time.deltaTime, vy * Time.deltaTime, 0);
		if (vy > 0)
		{
			transform.eulerAngles = new Vector3(0, 0, 5);
		}
		else if (vy < 0)
		{
			transform.eulerAngles = new Vector3(0, 0, -5);
		}
		else
		{
			transform.eulerAngles = new Vector3(0, 0, 0);
		}

		if (seagull != null)
		{
			// After a Seagull trigger, the player is pinned to the seagull's position every frame,
			// overriding the movement above.
			transform.position = seagull.transform.position;
		}
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Water"))
		{
			inWater = true;
			animator.SetBool("inWater", true);
			var obj = Instantiate(splashPrefab);
			obj.transform.position = new Vector3(transform.position.x, 3, 0);
		}
		else if (other.gameObject.CompareTag("Sky"))
		{
			inWater = false;
			animator.SetBool("inWater", false);
		}
		else if (other.gameObject.CompareTag("Obstacle"))
		{
			animator.SetTrigger("isHurt");
		}
		else if (other.gameObject.CompareTag("Pickup"))
		{
			other.gameObject.SetActive(false);
			PickupObject();
		}
		else if (other.gameObject.CompareTag("Seagull"))
		{
			seagull = other.gameObject;
		}
	}

	public void PickupObject()
	{
		score++;
		scoreText.text = "Score: " + score;
	}

	public void GameOver()
	{
		gameOverText.text = "Game over!";
	}
}
