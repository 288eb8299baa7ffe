/*
 * Destroys its GameObject f_waitBefore_DEATH seconds, five by default, after Start.
 */
using UnityEngine;

public class MyDestroyAfterTime : MonoBehaviour
{
	public float f_waitBefore_DEATH = 5f;

	void Start()
	{
		Destroy(gameObject, f_waitBefore_DEATH);
	}
}
