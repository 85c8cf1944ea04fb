using UnityEngine;

public class tick : MonoBehaviour {
    private bool show=true;
    bool ticking;
    private float Lasttime;
    private int count;

    void Start () {
        ticking = true;
        Lasttime = Time.time;
        // Adds back the 9 that destroy_stand's count starts below zero, so it counts the stand's vases.
        GameObject.Find("up").GetComponent<destroy_stand>().count+=9;
	}
	void Update () {
        if (ticking & Time.time-Lasttime>=1) {
            // 6 degrees per second, so 60 ticks make one full turn.
            transform.Rotate(new Vector3(0,0, -6.0000024f));
            Lasttime = Time.time;
            count++;


        }
        // show makes the level finish and the win sound play only once after the 60th tick.
        if(count==60 && show)
        {
            GameObject.Find("Main Camera").GetComponent<Game>().Complete(true, 0);
            show=false;
            GameObject.Find("win").GetComponent<MSound>().play();
        }

	}
}
