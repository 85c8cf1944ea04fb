using UnityEngine;

/// <summary>
/// Sets the sorting layer every frame so it holds even if changed elsewhere.
/// </summary>
public class kostiil : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.GetComponent<SpriteRenderer>().sortingLayerName="main";
    }
}
