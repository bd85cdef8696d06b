/*
 * Moves a couple leftward across the screen, destroys it once it falls below y = -5, and raises
 * its speed as the controller's score grows. Each frame it reads the shared controller's bombing
 * flag and stops steering once bombing starts. A Present touching it halts the couple and sends
 * "Couple" to the controller, which starts the bombing sequence.
 */
using UnityEngine;

public class Couple : MonoBehaviour {
	public GameObject GameControll;
	private int score;
	private float Speed=-3f;
	// Use this for initialization
	void Start () {
		GameControll = GameObject.Find("GameController");
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y <-5){
			Destroy(transform.gameObject);
		}
		bool ifbomb=GameControll.GetComponent<GameControll>().IsBombing();
		if(!ifbomb){
		score = GameControll.GetComponent<GameControll>().GetScore();
		// The checks run in ascending order, so the last passing one wins; for example, score 12
		// passes 4<12 and 9<12 but not 14<12, giving Speed -7.
		if(4<score){
			Speed=-5;
		}
		if(9<score){
			Speed=-7;
		}
		if(14<score){
			Speed=-9;
		}
		if(19<score){
			Speed=-11;
		}
		if(24<score){
			Speed=-13;
		}
		if(29<score){
			Speed=-16;
		}
		if(34<score){
			Speed=-19;
		}
		if(39<score){
			Speed=-22;
		}
		if(44<score){
			Speed=-26;
		}
			// Only the horizontal speed is set; the current vertical velocity is kept.
			GetComponent<Rigidbody2D>().velocity=new Vector2(Speed,GetComponent<Rigidbody2D>().velocity.y);
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		Debug.Log("OK");
		if (other.gameObject.tag == "Present") {
			GameControll.SendMessage("Couple");
			GetComponent<Rigidbody2D>().velocity=new Vector2(0,0);
		}
	}
}
