/*
 * Drives an enemy ninja that runs along runDirection on the XY plane by itself. It turns around at
 * side walls, jumps at random when it enters "Jumper" triggers, hangs from ceilings and falls
 * under its own gravity. Update applies the horizontal move every frame, then at most one vertical
 * branch: climbing while hanging, the jump arc, or falling when not resting on the ground. The
 * collision and trigger callbacks set the flags that choose that branch. Hit lowers health and
 * removes the enemy at zero. Throw, reached through btnStar_click, spawns a Projectile along
 * runDirection at most once per FireRate seconds.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class EnemyController : MonoBehaviour
{
	public Transform NinjaModel;
	public Animator NinjaAnimator;
	
	/// <summary>
	/// Horizontal speed in units per second; Update scales it by Time.deltaTime.
	/// </summary>
	public float runSpeed        = 20.0f;
	
	private CharacterController cc;
	/// <summary>
	/// Vertical velocity integrated by hand, because CharacterController.Move applies no gravity.
	/// Jumps set it to 15 or 20 upward, gravity lowers it each frame, and head or ground contact
	/// resets it to zero.
	/// </summary>
	private Vector3 jumpSpeed    = Vector3.zero;
	private float yMovement      = 0;
	/// <summary>
	/// Downward acceleration in units per second squared. A 15-unit jump peaks after 15/40 = 0.375
	/// s.
	/// </summary>
	private float gravity        = 40.0f;
	
	/// <summary>
	/// Expected to be Vector3.right or Vector3.left. Start flips the model for left, and each wall
	/// hit negates x.
	/// </summary>
	public Vector3 runDirection  = Vector3.right;
	
	private bool IsRunning       = true;
	private bool IsJumping       = false;
	private bool IsDoubleJumping = false;
	
	public ParticleSystem smoke;
	
	private RectTransform[] panels;
	
	public Transform Projectile;
	private bool IsHanging = false;
	
	/// <summary>
	/// Time since level load of the last wall bounce, read through TimeSinceDirectionChange.
	/// </summary>
	private float LastDirectionChange;
	
	private float LastFireTime;
	private float FireRate = 1.0f;
	
	/// <summary>
	/// Starts equal to maxHealth of 1.0, so a single Hit of strength 1 or more is fatal.
	/// </summary>
	private float currentHealth = 1.0f;
    private float maxHealth = 1.0f;
	
	public Transform btnStar;
	
	private int ObjectiveCount;
	private int ObjectiveCountCurrent;

	// Use this for initialization
	void Start ()
	{
		//If default runDirection is left, reverse the character
		//Saves having to animate left facing character
		if (runDirection == Vector3.left)
			NinjaModel.Rotate(Vector3.up * 180);
		
		// Update and Throw both use cc, and Start runs before the first Update.
		cc = GetComponent<CharacterController>();
	}

	public void Hit(float strength)
	{
		// Damage adds up across calls: two hits of 0.5 take health from 1.0 to 0 and trigger the
		// removal below.
		currentHealth -= strength;
		
		if (currentHealth <= 0)
		{
			// Lowers the shared level-wide count in GameState rather than a field of this class.
			GameState.ObjectiveCountCurrent--;
			Destroy(transform.gameObject);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if(IsRunning)
		{
			// Resets z every frame so collisions can never push the enemy off the 2D plane.
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.0f);
						
			//Ninja is running
			if(cc.isGrounded)
			{
				smoke.enableEmission = true;
				// Touching ground clears both jump flags, so the next Jumper trigger starts a
				// fresh single jump.
				IsJumping = false;
				IsDoubleJumping = false;
				NinjaAnimator.Play("run");
			}
			else
			{
				smoke.enableEmission = false;
			}
			
			
			// Horizontal motion gets its own Move call before any vertical one, so the vertical
			// branches below see collision flags from this move.
			cc.Move(runDirection * runSpeed * Time.deltaTime);
			
			if(IsHanging)
			{
				// Casts 2 units straight up. If nothing is hit, the ceiling has ended, so the
				// enemy drops with zero velocity.
				if(!Physics.Raycast(new Ray(transform.position, Vector3.up), 2))
				{
					IsHanging = false;
					jumpSpeed = Vector3.zero;
					Debug.DrawRay(transform.position, Vector3.up * 2,Color.green,4.0f);
					NinjaAnimator.Play("falling");
				}
				else
				{
					// While a ceiling is above, pushes up at 15 units per second to stay pressed
					// against it as it runs.
					cc.Move(Vector3.up * Time.deltaTime * 15.0f);
					Debug.DrawRay(transform.position, Vector3.up * 2,Color.red,4.0f);
				}
			}
			else if(IsJumping)
			{
				// Moves by the current velocity before applying gravity. At 60 fps a fresh 15-unit
				// jump moves 0.25 up, then its speed drops to about 14.33.
				cc.Move(jumpSpeed * Time.deltaTime);
				jumpSpeed += Vector3.down * gravity * Time.deltaTime;
				
				Debug.Log("is jumping");
			}
			else if(cc.collisionFlags != CollisionFlags.Below)
			{
				cc.Move(jumpSpeed * Time.deltaTime);
				jumpSpeed += Vector3.down * gravity * Time.deltaTime;
			}
			
			//ninja has fallen to their death
			if(transform.position.y < -30.0f)
			{
				// Below y = -30 the enemy is placed back at (0, 3, 0) instead of being destroyed.
				transform.position = Vector3.up * 3;
			}
		}
	}
	
	public
	void btnStar_click ()
	{
		Throw();
	}
	
	void Throw()
	{
		// The comparison is strict. With FireRate 1, a throw at 2.5 s allows the next one only
		// after 3.5 s.
		if((Time.timeSinceLevelLoad - LastFireTime) > FireRate)
		{
			btnStar.GetComponent<Animator>().Play("fadeButton");
			
			//instantiate the projectile
			Transform newProjectile = Instantiate(Projectile, transform.position, Quaternion.identity);
			// Stops the new projectile from colliding with the enemy that spawned it.
			Physics.IgnoreCollision(cc.GetComponent<Collider>(), newProjectile.GetComponent<Collider>());
			Projectile p = newProjectile.GetComponent<Projectile>();
			
			//Set projectile direction based on players
			p.SetDirection(runDirection);
			//Send it flying!
			p.Fire();
			
			LastFireTime = Time.timeSinceLevelLoad;
		}
	}
	
	void OnControllerColliderHit (ControllerColliderHit hit)
	{
		//if head or ground collision, stop vertical movement
		if(((cc.collisionFlags & CollisionFlags.Above) != 0)
		|| ((cc.collisionFlags & CollisionFlags.Below) != 0))
		{
			jumpSpeed = Vector3.zero;
		}
		
		
		// A normal with y below -0.5 faces downward, meaning a ceiling; hitting it mid-jump
		// switches to hanging.
		if(hit.normal.y < -0.5f && IsJumping)
		{
			NinjaAnimator.Play("hang");
			IsHanging = true;
			IsJumping = false;
			Debug.Log("Hang!");
		}
		else if(hit.normal.x < -0.9f || hit.normal.x > 0.9f)
		{
			runDirection = new Vector3(runDirection.x * -1, runDirection.y, runDirection.z);
			IsDoubleJumping = false;
			LastDirectionChange = Time.timeSinceLevelLoad;
			
			NinjaModel.Rotate(Vector3.up * 180);
		}
	}
	
	void OnTriggerEnter(Collider hit)
	{
		// With integers, Random.Range(0, 2) returns 0 or 1, so each Jumper acts only half the
		// time.
		if(hit.gameObject.tag == "Jumper" && Random.Range(0,2) == 1)
		{
			// A Jumper reached while hanging makes the enemy let go and fall instead of jumping.
			if(IsHanging)
			{
				Debug.Log("Drop down");
				IsHanging = false;
				IsJumping = false;
				IsDoubleJumping = false;
				jumpSpeed = Vector3.zero;
				NinjaAnimator.Play("falling");
			}
			else if(!IsJumping)
			{
				// First jump, from the ground or from a fall, at 15 units upward.
				IsJumping = true;
				jumpSpeed = Vector3.up * 15;
				NinjaAnimator.Play("jump");
			}
			else if(!IsDoubleJumping)
			{
				// A second Jumper during a jump boosts to 20 upward, and only once until landing
				// or a wall bounce clears IsDoubleJumping.
				IsJumping = true;
				IsDoubleJumping = true;
				jumpSpeed = Vector3.up * 20;
				NinjaAnimator.Play("doublejump");					
			}
		}
	}
	
	
	public float TimeSinceDirectionChange()
	{
		// If there has never been a bounce, LastDirectionChange is 0, so this returns the time
		// since level load.
		return Time.timeSinceLevelLoad - LastDirectionChange;
	}
	
	public Vector3 GetDirection()
	{
		return runDirection;
	}
}
