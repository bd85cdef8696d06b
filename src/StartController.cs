using UnityEngine;

/// <summary>
/// Button on the title screen.
/// </summary>
public class StartController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnStartClicked (){
		// Loads the play scene by name.
		Application.LoadLevel("Main");
	}
		
}
