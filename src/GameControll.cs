/*
 * Spawns an otaku or a couple at random every 61st frame, and drops a present at the mouse's x and
 * y = 4 on each left click. Otaku and Couple objects reach it through SendMessage: "Oteck" adds a
 * point, and "Couple" sets the bombing flag that both movers poll. It also schedules the Ending
 * scene three seconds later. While bombing, the three bomb sprites appear in stages, counted in
 * frames.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameControll : MonoBehaviour {

	private int Score;
	public Text ScoreLabel;
	public GameObject PresentPrefab;
	public GameObject OtakuPrefab;
	public GameObject CouplePrefab;
	public GameObject Bomb1;
	public GameObject Bomb2;
	public GameObject Bomb3;
	public Sprite invisible;
	public Sprite Bomber;


	private bool ifBomb;
	private int bombFrames;
	private int framesSinceSpawn;
	private int MakeRange=60;
	void Start() {
		ifBomb = false;
		bombFrames = 0;
		Bomb1.GetComponent<SpriteRenderer>().sprite = invisible;
		Bomb2.GetComponent<SpriteRenderer>().sprite = invisible;
		Bomb3.GetComponent<SpriteRenderer>().sprite = invisible;
	}


	void Update() {

		framesSinceSpawn++;
		// The counter must pass MakeRange, so a spawn happens on frame 61 after each reset.
		if(framesSinceSpawn>MakeRange){
			if(Random.value>0.5){
				Instantiate(OtakuPrefab, OtakuPrefab.transform.position, Quaternion.identity);
			} else {
				Instantiate(CouplePrefab, CouplePrefab.transform.position, Quaternion.identity);
			}
			framesSinceSpawn=0;
		}
		if(ifBomb){
			bombFrames++;
			// Bomb1 appears on bomb frame 2, Bomb3 on frame 61, and Bomb2 on frame 121.
			if(bombFrames>1){
			Bomb1.GetComponent<SpriteRenderer>().sprite = Bomber;}
			if(bombFrames>60){
			Bomb3.GetComponent<SpriteRenderer>().sprite = Bomber;}
			if(bombFrames>120){
			Bomb2.GetComponent<SpriteRenderer>().sprite = Bomber;}

		}
		if (Input.GetMouseButtonDown (0)) {
			Vector3 mousePos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			Instantiate(PresentPrefab,new Vector3(mousePos.x,4,mousePos.z),Quaternion.identity);
		}
	}
	public int GetScore() {
		return Score;
	}

	/// <summary>
	/// Called by name through SendMessage, so renaming it stops scoring.
	/// </summary>
	private void Oteck(){
		Score = Score + 1;
		ScoreLabel.text = "Score : " + Score;

	}
	private void Couple(){
		
		// Each Couple message schedules another scene load.
		Invoke("ReturnToEnd",3f);
		ifBomb=true;
	}
	private void ReturnToEnd()
	{
		Application.LoadLevel("Ending");
	}
	public bool IsBombing(){
		return ifBomb;
	}
}
