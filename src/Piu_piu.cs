/*
 * Aims and fires a launcher from pointer input. A press (touch or mouse) switches the sprite and
 * starts aiming. While aiming, each Update measures the pointer's angle and distance from the
 * object and rotates it. Release spawns a ball whose velocity comes from the last angle and
 * distance. When not aiming, the sprite swaps to img/2 every 4 seconds for 0.3 seconds and the
 * rotation is reset.
 */
using UnityEngine;
using System;

public class Piu_piu : MultiTouch {
    Vector2 position;
    bool target;
    double power;
    GameObject host;
    double start_angle=180;
    /// <summary>
    /// Holds the aim angle plus 30; the ball flies along angle-180, so the default 209 launches at
    /// 29 degrees.
    /// </summary>
    double angle=209;
    private float Lasttime;

    float release_time;
    Quaternion rest_rotation;
    public double count_stones;

    void Start () {
        GameObject.Find ("up").GetComponent<destroy> ().clear ();
        count_stones = 0;
        rest_rotation=transform.rotation;
        Lasttime = Time.time;
	}
    void Refresh()
    {
        transform.rotation=rest_rotation;
        angle=209;
        start_angle = 180;
    }
    bool eye_close=false;
    bool shoot;
    bool released=false;
	void Update () {
        if (!shoot) {
            // Refresh runs here too, so an idle object returns to its rest pose every 4 seconds.
            if (Time.time - Lasttime > 4 & !eye_close) {
                Lasttime = Time.time;
                Refresh ();
                gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/2");
                eye_close = true;

            }


            if (eye_close & Time.time - Lasttime > 0.3f) {
                gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/1");

                eye_close = false;
                Lasttime = Time.time;
            }
        } else {
            // Lasttime stays current while aiming, so the 4-second idle timer counts from the
            // release.
            Lasttime = Time.time;
        }

        position=new Vector2(GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x,0,0)).x,GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(new Vector3(0, Input.mousePosition.y,0)).y);
        if(target==true)
        {
            double Ax=position.x ;
            double Ay = position.y;
            double B_x = this.gameObject.transform.position.x;
            double B_y = this.gameObject.transform.position.y;

            // The angle runs from the object to the pointer, in degrees; the next step maps
            // negative results into 0 to 360.
            double ang= (Math.Atan2((Ay - B_y), (Ax - B_x)) * 180.0 / Math.PI);

            if(ang<0)
                ang=ang+360;

            power=Math.Sqrt(Math.Pow(B_x-Ax,2)+Math.Pow(B_y-Ay,2));

            // Rotation is incremental. With start_angle 180 and ang 150, turn is 30 and the object
            // rotates -30 about z, and start_angle becomes 150.
            float turn = (float)(start_angle - ang);
            // Outside 120 to 180 exclusive, the rotation and angle keep their last values, but
            // power still follows the pointer.
            if(ang<180 &ang>120)
            {
                transform.Rotate(new Vector3(0, 0,- turn ));

                start_angle=ang;
                angle = ang + 30;
            }
            


        }else
        {
            // 0.3 seconds after a release, the sprite and pose reset.
            if(released & Time.time-release_time>0.3)
            {
                gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/1");
                Refresh();
                released=false;
            }
        }
	}

    public override void OnTouchBegan(){
        shoot = true;
        gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/3");
        target=true;
    }
    public override void OnMouseDown()
    {
        shoot = true;
        gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/3");
        target=true;
    }

    public override void OnTouchEnded()
    {
        // Uses the power and angle left by the last Update.
        count_stones++;
        released=true;
        shoot = false;
        release_time = Time.time;
        gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/4");
        Debug.Log(angle);
        target=false;
        GameObject.Find ("spring").GetComponent<MSound> ().play ();
        GameObject ball=Instantiate(Resources.Load<GameObject>("img/ball_p")) as GameObject;
        ball.transform.position=GameObject.Find("girl_ball").transform.position;
        // Speed is power times 10. For example, angle 180 gives velocity (power*10, 0).
        ball.rigidbody2D.velocity=new Vector2((float)(Math.Cos((angle-180)* Math.PI / 180.0)*power*10),(float)(Math.Sin((angle-180)* Math.PI / 180.0)*power*10));
    }
    public override void OnMouseUp()
    {
        count_stones++;
        released=true;
        shoot = false;
        release_time = Time.time;

        GameObject.Find ("spring").GetComponent<MSound> ().play ();

        gameObject.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("img/4");
        Debug.Log(angle);
        target=false;
        GameObject ball=Instantiate(Resources.Load<GameObject>("img/ball_p")) as GameObject;
        ball.transform.position=GameObject.Find("girl_ball").transform.position;
        ball.rigidbody2D.velocity=new Vector2((float)(Math.Cos((angle-180)* Math.PI / 180.0)*power*10),(float)(Math.Sin((angle-180)* Math.PI / 180.0)*power*10));
    }
}
