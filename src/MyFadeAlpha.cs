/*
 * Each frame, lowers the TextMesh's alpha by f_fadeRate per second, starting from its Awake
 * colour.
 */
using UnityEngine;

public class MyFadeAlpha : MonoBehaviour
{
	Color newClr;
	TextMesh tm;
	public float f_fadeRate = 0.1f;
	void Awake()
	{
		tm = GetComponent<TextMesh>();
		newClr = tm.color;
	}
	void Update()
	{
		newClr.a -= Time.deltaTime * f_fadeRate;
		tm.color = newClr;
	}
}
