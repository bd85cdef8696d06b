using UnityEngine;

/// <summary>
/// Attached to the bomb objects; their sprites are swapped by GameControll.
/// </summary>
public class Bomb : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
