using UnityEngine;

/// <summary>
/// Buttons on the end screen.
/// </summary>
public class EndinController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnQuitClicked(){
		Application.Quit();
	}
	public void OnReplayClicked(){
		// The scene name must match one in the build settings.
		Application.LoadLevel("Start");
	}
}
