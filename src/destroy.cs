/*
 * Manages vases named "peels" and thrown balls named "ball_p(Clone)". Each vase gets a random
 * sprite, and the ones other than "v_4" are added to the `count` on the "up" object's
 * `destroy_stand`. When a ball hits a vase, the score changes by the vase's sprite, a broken
 * prefab replaces the vase, and the accuracy text is refreshed. `Score` and `Des_count` are
 * static, so every instance shares them.
 */
using UnityEngine;
using System.Collections.Generic;

public class destroy : MonoBehaviour {
	float Lasttime;
	GameObject new_sprite2;
	
	public static int count_butl = 0;
	public static int Score=0;
	public static double Des_count = 0;
	static Dictionary<string, int> bq;

	public int get_score()
	{
		return Score;
	}
	public void clear()
	{
		Score = 0;
		Des_count = 0; }
	void Start()
	{
		Lasttime = Time.time;
		if (transform.name == "peels") {
			// Integer `Random.Range` excludes the upper bound, so this picks v_1 to v_4.
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("img/v_"+Random.Range(1,5));
			// A "v_4" vase is never counted, so a round can end while one remains.
			if(GetComponent<SpriteRenderer>().sprite.name!="v_4")
			{
				GameObject.Find("up").GetComponent<destroy_stand>().count++;
			}
		}
	}
	void Update()
	{
		if ((Time.time - Lasttime>1) & (transform.name=="ball_p(Clone)")) {
			Destroy(gameObject);
		}
		if ((transform.position.y < -3.6f)  | (transform.position.x>6.4f)) {
			if((transform.name=="peels")&(GetComponent<SpriteRenderer>().sprite.name!="v_4"))
			{
				// Undoes the increment from `Start`, keeping `count` balanced.
				GameObject.Find("up").GetComponent<destroy_stand>().count--;
			}
			Destroy(gameObject);
		}
		if((GameObject.Find ("up").GetComponent<destroy_stand>().kill_stones)&(transform.name=="ball_p(Clone)")){Destroy (gameObject);}
	}
	void OnCollisionEnter2D (Collision2D coll) {
		GameObject broken_vase = null;
		if(((coll.gameObject.tag == "ball")&(gameObject.tag=="Respawn")))
		{
			switch (GetComponent<SpriteRenderer>().sprite.name)
			{
			case("v_1"):
				broken_vase = Instantiate(Resources.Load<GameObject>("prefabs/vase_r")) as GameObject;
				GameObject.Find("up").GetComponent<destroy_stand>().count--;
				Score++;
				Des_count++;
				break;
			case("v_2"):
				broken_vase = Instantiate(Resources.Load<GameObject>("prefabs/vase_y")) as GameObject;
				GameObject.Find("up").GetComponent<destroy_stand>().count--;
				Score+=100;
				Des_count++;
				break;
			case("v_3"):
				broken_vase = Instantiate(Resources.Load<GameObject>("prefabs/vase_b")) as GameObject;
				GameObject.Find("up").GetComponent<destroy_stand>().count--;
				Score+=10;
				Des_count++;
				break;
			case("v_4"):
				broken_vase = Instantiate(Resources.Load<GameObject>("prefabs/vase_black")) as GameObject;
				// No `count` decrement here, since "v_4" was never counted.
				Score-=100;
				Des_count++;
				break;
			}
			GameObject.Find("vase_crash").GetComponent<MSound>().play();
			GameObject.Find("Score").GetComponent<TextMesh>().text = Score.ToString();
			// `Des_count` is a double, so the division is not truncated; for example, 3 hits out
			// of 4 stones gives 75.
			int accuracy = (int)((Des_count/GameObject.Find("girl").GetComponent<Piu_piu>().count_stones)*100);
			GameObject.Find("Ac").GetComponent<TextMesh>().text = accuracy.ToString();

			broken_vase.transform.position = gameObject.transform.position;
			
			Destroy(gameObject);
			Debug.Log(GameObject.Find("up").GetComponent<destroy_stand>().count);
			Destroy(coll.gameObject);
		}
	}

}
