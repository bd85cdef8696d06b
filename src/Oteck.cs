/*
 * Moves an otaku leftward with the same score-based speed steps as a couple, and removes it below
 * y = -5. The first Present it touches is destroyed, and a point is sent to the controller. The
 * otaku is then knocked up and back and plays its "Get" animation. After that, ishave stops both
 * further catches and the per-frame velocity override.
 */
using UnityEngine;

public class Oteck : MonoBehaviour {
	public GameObject GameControll;
	private bool ishave;
	private int score;
	private float Speed=-3f;
	void Start () {
		GameControll = GameObject.Find("GameController");
	}

	void Update () {
		if(transform.position.y <-5){
			Destroy(transform.gameObject);
		}
		bool ifbomb=GameControll.GetComponent<GameControll>().IsBombing();
		// When ishave is set, skipping this keeps the AddForce impulse from being overwritten by
		// the leftward speed.
		if(!ifbomb&&!ishave){
			score = GameControll.GetComponent<GameControll>().GetScore();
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
			GetComponent<Rigidbody2D>().velocity=new Vector2(Speed,GetComponent<Rigidbody2D>().velocity.y);
		}
	}
	void OnTriggerEnter2D (Collider2D other) {
		// This guard means each otaku can score only once.
		if(!ishave){
		Debug.Log("OK");
		if (other.gameObject.tag == "Present") {
			Destroy(other.gameObject);
			GameControll.SendMessage("Oteck");
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-200,500));
			ishave=true;
			GetComponent<Animator>().SetTrigger("Get");
		}
		}
	}
}
