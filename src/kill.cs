using UnityEngine;

/// <summary>
/// Removes its object about 0.1 seconds after it starts.
/// </summary>
public class kill : MonoBehaviour {
    float Lasttime;


    void Start () {
        Lasttime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time - Lasttime >0.1 ) {
            Destroy (gameObject);
        }
	}
}
