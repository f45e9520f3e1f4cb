using UnityEngine;

public class RestartButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// NGUI sends OnClick. Reloading the active scene by name resets all scene state.
	/// </summary>
	void OnClick()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
}
