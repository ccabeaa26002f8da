using UnityEngine;

/// <summary>
/// A thrown star: flies along its direction once fired and kills the enemy it reaches.
/// </summary>
public class Projectile : MonoBehaviour
{
	public float speed = 30.0f;
	
	private Vector3 direction = Vector3.zero;
	private bool IsFlying = false;

	public void SetDirection(Vector3 newDirection)
	{
		direction = newDirection;
	}

	public void Fire()
	{
		IsFlying = true;
	}

	void Update ()
	{
		if(IsFlying)
			transform.position = transform.position + direction * speed * Time.deltaTime;
	}

	void OnTriggerEnter(Collider hit)
	{
		EnemyController enemy = hit.GetComponent<EnemyController>();
		if(enemy != null)
		{
			enemy.Hit(1);
			Destroy(transform.gameObject);
		}
	}
}
