using UnityEngine;

/// <summary>
/// On the main camera: follows the target with the offset of the current view.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public static int view = 0;
	public Transform target;
	public Vector3[] offsets;

	void LateUpdate ()
	{
		transform.position = target.position + offsets[view];
	}
}
