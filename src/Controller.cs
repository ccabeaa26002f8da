using UnityEngine;

/// <summary>
/// The player's ninja: runs once started, blocks and throws stars from the in-game UI.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class Controller : MonoBehaviour
{
	public Animator NinjaAnimator;
	
	public float runSpeed       = 20.0f;
	public Vector3 runDirection = Vector3.right;
	
	public Transform Projectile;
	public Transform btnStar;
	
	private CharacterController cc;
	private bool IsRunning      = false;
	
	private float LastFireTime;
	private float FireRate = 1.0f;

	void Start ()
	{
		cc = GetComponent<CharacterController>();
		GameState.UI.SetInGameUITarget(this);
	}

	void Update ()
	{
		if(IsRunning)
			cc.Move(runDirection * runSpeed * Time.deltaTime);
	}

	public void StartRunning()
	{
		IsRunning = true;
	}

	public void Block()
	{
		NinjaAnimator.Play("block");
	}

	public void StopBlock()
	{
		NinjaAnimator.Play("run");
	}

	public
	void btnStar_click ()
	{
		// Nothing fires in the first second, then at most one throw per FireRate second.
		if((Time.timeSinceLevelLoad - LastFireTime) > FireRate)
		{
			btnStar.GetComponent<Animator>().Play("fadeButton");
			
			Transform newProjectile = Instantiate(Projectile, transform.position, Quaternion.identity);
			Physics.IgnoreCollision(cc.GetComponent<Collider>(), newProjectile.GetComponent<Collider>());
			Projectile p = newProjectile.GetComponent<Projectile>();
			p.SetDirection(runDirection);
			p.Fire();
			
			LastFireTime = Time.timeSinceLevelLoad;
		}
	}
}
