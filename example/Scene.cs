using UnityEngine;

/// <summary>
/// The level: the objects that the scripts find by name, and the prefabs of their Resources folder. Art stays blank.
/// </summary>
public static class Scene {
	/// <summary>Where the girl, at (-4,-2) in the world, stands on the screen.</summary>
	public static readonly Vector3 girlOnScreen = new Vector3(240, 160, 0);

	public static void Load()
	{
		// Runs first, so nothing from an earlier load can be found by name in this level; each
		// test loads the level again.
		Engine.Reset();
		GameObject ball = Add("ball_p", 0, 0, "img/ball_p");
		ball.tag = "ball";
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>().radius = 0.15f;
		ball.AddComponent<destroy>();
		Engine.Prefab("img/ball_p", ball);
		GameObject stand = Add("stand(Clone)", 0, 0, "img/stand");
		foreach (Vector3 place in new[] { new Vector3(-0.7f, 0.5f, 0), new Vector3(0, 0.5f, 0), new Vector3(0.7f, 0.5f, 0) }) {
			GameObject vase = Add("peels", 0, 0, "img/v_1");
			vase.transform.parent = stand.transform;
			// Set after parenting while the stand is at the origin, so these points are also the
			// vases' offsets from any copy of the stand.
			vase.transform.position = place;
			vase.tag = "Respawn";
			vase.AddComponent<Collider2D>().radius = 0.3f;
			vase.AddComponent<destroy>();
			vase.AddComponent<show_vase>();
		}
		Engine.Prefab("img/stand(Clone)", stand);
		foreach (string name in new[] { "vase_r", "vase_y", "vase_b", "vase_black" }) {
			GameObject effect = Add(name, 0, 0, "img/" + name);
			effect.AddComponent<kostiil>();
			effect.AddComponent<kill>();
			// Loaded under "prefabs/" + name; a copy is found as name + "(Clone)".
			Engine.Prefab("prefabs/" + name, effect);
		}

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<Game>();
		GameObject up = Add("up", 0, 3, "img/up");
		up.AddComponent<destroy>();
		up.AddComponent<destroy_stand>();
		GameObject girl = Add("girl", -4, -2, "img/1");
		girl.AddComponent<Collider2D>();
		girl.AddComponent<Piu_piu>();
		// Spawn point for thrown balls: 0.6 right of and 0.4 above the girl.
		new GameObject("girl_ball").transform.position = new Vector3(-3.4f, -1.6f, 0);
		((GameObject)Object.Instantiate(stand)).name = "stand";
		GameObject.Find("stand").transform.position = new Vector3(3.5f, -1.5f, 0);
		foreach (string name in new[] { "spring", "vase_crash", "install", "win" }) {
			GameObject sound = new GameObject(name);
			sound.AddComponent<AudioSource>();
			sound.AddComponent<MSound>();
		}
		foreach (string name in new[] { "Score", "Ac", "Round" })
			new GameObject(name).AddComponent<TextMesh>().text = name == "Round" ? "1" : "0";
		new GameObject("PauseBtn");
		Add("clock", 5.5f, 3, "img/clock").AddComponent<tick>();
		new GameObject("stone1").transform.position = new Vector3(0, -2, 0);
		new GameObject("test").AddComponent<test>();
	}

	static GameObject Add(string name, float x, float y, string sprite)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(sprite);
		return o;
	}
}
