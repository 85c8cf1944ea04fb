using UnityEngine;

public class destroy_stand : MonoBehaviour {
	float Lasttime;
	GameObject new_stand;
	public int count = -9;
	public int round = 1;
	Vector3 main;
	
	public bool kill_stones;
	void Start () {
		main = GameObject.Find ("stand").transform.position;
		Lasttime = Time.time;
	}
	
	void Update () {
		// A new round starts once every counted vase is gone, or after 7 seconds, but not while the stand changes.
		if (!kill_stones & ((count == 0) | (Time.time-Lasttime>7))) {
			round++;
			GameObject.Find("Round").GetComponent<TextMesh>().text=round.ToString();
			Lasttime=Time.time;
			Vector3 place = GameObject.Find("stand").transform.position;
			Vector3 place_below=new Vector3(GameObject.Find("stand").transform.position.x, GameObject.Find("stand").transform.position.y-8f,0  );
			Debug.Log("func");
			new_stand =Instantiate(Resources.Load<GameObject>("img/stand(Clone)")) as GameObject;
			new_stand.transform.name="stand(Clone)";
			// The new stand starts 8 units above and slides into the old place, while the old one
			// drops 8 below; both take 2 seconds.
			new_stand.transform.position = new Vector3(GameObject.Find("stand").transform.position.x, GameObject.Find("stand").transform.position.y+8f,0  );
			iTween.MoveTo(new_stand, iTween.Hash("position", place, "time", 2,"onCompleteTarget",gameObject));
			kill_stones=true;
			GameObject.Find("install").GetComponent<MSound>().play();
			iTween.MoveTo(GameObject.Find("stand"),iTween.Hash("position", place_below, "time", 2, "onComplete","Kill","onCompleteTarget",gameObject,"onCompleteParams",GameObject.Find("stand")));
			// This tween has no position and serves as a 2-second timer that calls stone.
			iTween.MoveTo(GameObject.Find("PauseBtn"),iTween.Hash("time", 2,"onComplete","stone","onCompleteTarget",gameObject));
			// The rename comes after the old stand's tween has started, so that Find still reached
			// the old one.
			new_stand.transform.name="stand";
		}
	}
	void stone()
	{
		kill_stones = false;
	}
	// The old stand comes with the tween, since the new one bears its name by then.
	void Kill(GameObject stand)
	{
		Debug.Log("bla");
		Destroy(stand);
	}
}
