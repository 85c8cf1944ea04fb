using UnityEngine;

/// <summary>
/// Base of an object that is pressed by mouse or touch. Unity sends OnMouseDown and OnMouseUp; touches are
/// dispatched here, in LateUpdate: a touch that begins on the object's collider calls OnTouchBegan, and the
/// end of that same touch, wherever it is, calls OnTouchEnded.
/// </summary>
public class MultiTouch : MonoBehaviour {
	int finger = -1;

	public virtual void OnTouchBegan() { }
	public virtual void OnTouchEnded() { }
	public virtual void OnMouseDown() { }
	public virtual void OnMouseUp() { }

	void LateUpdate () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began && finger < 0
				&& GetComponent<Collider2D>().OverlapPoint(GameObject.Find("Main Camera").GetComponent<Camera>().ScreenToWorldPoint(touch.position))) {
				finger = touch.fingerId;
				OnTouchBegan();
			} else if (touch.fingerId == finger && (touch.phase == TouchPhase.Ended | touch.phase == TouchPhase.Canceled)) {
				finger = -1;
				OnTouchEnded();
			}
		}
	}
}
