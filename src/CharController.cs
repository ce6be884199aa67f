using UnityEngine;

/// <summary>
/// Turns the player (the object tagged Player) to the main camera's heading, about the vertical
/// axis only, and moves it by the input axes relative to where it faces.
/// Running doubles the speed and swimming halves it. The Player stats on "_PlayerManager" are told
/// when running starts or stops and when the player starts or stops standing still, and its
/// PlayerFire when the player walks into a firepit.
/// </summary>
public class CharController : MonoBehaviour
{
	public Animator anim;

	public bool dontMoveAttacking = false;

	public bool IsSwimming = false;

	public float WalkSpeed = 5f;

	public float JumpSpeed = 6f;

	public float Gravity = 20f;

	private Player player;

	private bool runRequested = false;

	private bool isRunning = false;

	private bool isResting = false;

	private bool isJumping = false;

	private float verticalSpeed = 0;

	private float jumpStartY = 0;

	void Start()
	{
		player = GameObject.Find("_PlayerManager").GetComponent<Player>();
	}

	void Update()
	{
		float h = 0;
		float v = 0;
		if(!GameController.instance.pausedInput && !dontMoveAttacking)
		{
			h = Input.GetAxis("Horizontal");
			v = Input.GetAxis("Vertical");
		}
		bool moving = h != 0 || v != 0;

		// Run() holds running for the frame it is called in, or the next one when it comes after
		// this Update. Running counts only while moving on land.
		bool running = runRequested && moving && !IsSwimming;
		runRequested = false;
		if(running != isRunning)
		{
			isRunning = running;
			player.SetDeductingStam(isRunning);
			UIFunctions.DoRunDisplayButton(isRunning);
		}
		if(moving == isResting)
		{
			isResting = !moving;
			player.SetRestingStatus(isResting);
		}

		float speed = WalkSpeed;
		if(IsSwimming)
		{
			speed = WalkSpeed / 2;
		}
		else if(isRunning)
		{
			speed = WalkSpeed * 2;
		}
		transform.rotation = Quaternion.Euler(0, Camera.main.transform.eulerAngles.y, 0);
		transform.Translate(new Vector3(h, 0, v) * speed * Time.deltaTime);
		if(anim != null)
		{
			anim.SetFloat("Speed", moving ? speed : 0);
		}

		// A jump rises and falls back to the height it started from.
		if(isJumping)
		{
			verticalSpeed -= Gravity * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.y += verticalSpeed * Time.deltaTime;
			if(pos.y <= jumpStartY)
			{
				pos.y = jumpStartY;
				isJumping = false;
			}
			transform.position = pos;
		}
	}

	/// <summary>
	/// Walking into a burning firepit (tag "fire") sets the player on fire.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "fire")
		{
			player.GetComponent<PlayerFire>().SetOnFire();
		}
	}

	public void Jump()
	{
		if(!isJumping && !IsSwimming)
		{
			isJumping = true;
			jumpStartY = transform.position.y;
			verticalSpeed = JumpSpeed;
		}
	}

	public void Run()
	{
		runRequested = true;
	}

	public void StartSwim()
	{
		IsSwimming = true;
	}

	public void StopSwim()
	{
		IsSwimming = false;
	}
}
