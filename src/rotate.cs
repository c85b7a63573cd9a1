/*
 * Spins the object around its local z axis at rotateSpeed degrees per second, whatever the frame
 * rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour
{
	public float rotateSpeed = 1f;

	private void Update()
	{
		base.transform.Rotate(0f, 0f, 1f * Time.deltaTime * this.rotateSpeed);
	}
}
