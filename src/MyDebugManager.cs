using UnityEngine;

public class MyDebugManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; other scripts read b_debugAll during Start, so it must exist in the scene.
	/// </summary>
	public static MyDebugManager scrStatic_myDebugManager; // static reference

	public bool b_debugAll = false;

	void Awake()
	{
		// Assign static reference
		scrStatic_myDebugManager = this;
	}
}
