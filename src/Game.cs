using UnityEngine;

/// <summary>
/// Ends the level: time stops, so the clock, stands and balls stop, and the result is reported.
/// </summary>
public class Game : MonoBehaviour {
	public void Complete(bool win, int level)
	{
		Time.timeScale = 0;
		Debug.Log("Level " + level + (win ? " won" : " lost") + ", score " + destroy.Score);
	}
}
