/*
 * Moves the object up along y by f_moveUpRate world units per second, every frame.
 */
using UnityEngine;

public class MyMoveUpGradually : MonoBehaviour
{
	public float f_moveUpRate = 1f;

	void Update()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y + (Time.deltaTime * f_moveUpRate), transform.position.z);
	}
}
