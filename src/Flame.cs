/*
 * Switches a flame hazard on and off. Start applies the inspector value of isOn to both the
 * BoxCollider and the particle emission. Each Triggered call flips both together with isOn, so the
 * damaging volume and the visible fire always agree.
 */
using UnityEngine;

public class Flame : MonoBehaviour
{
	private ParticleSystem flame;
	private BoxCollider collider;
	
	public 
	bool isOn = true;

	// Use this for initialization
	void Start ()
	{
		flame = gameObject.GetComponent<ParticleSystem>();
		collider = gameObject.GetComponent<BoxCollider>();
		
		if(isOn)
		{
			collider.enabled = true;
			flame.enableEmission = true;
		}
		else
		{
			collider.enabled = false;
			flame.enableEmission = false;
		}
	}
	
	public
	void Triggered()
	{
		if(isOn)
		{
			collider.enabled = false;
			flame.enableEmission = false;
			isOn = !isOn;
		}
		else
		{
			collider.enabled = true;
			flame.enableEmission = true;
			isOn = !isOn;
		}
	}
}
