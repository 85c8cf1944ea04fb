using UnityEngine;

public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    // Moves stone1 to (0,2,0) over one second with a bounce, then calls ahahah on this object.
	    iTween.MoveTo(GameObject.Find("stone1"),iTween.Hash("position",new Vector3(0,2,0),"time",1,"onComplete","ahahah","easetype","bounce","onCompleteTarget",gameObject));

	}
	
	// Update is called once per frame
	void Update () {	    
	}
}
