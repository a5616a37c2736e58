using UnityEngine;

public class Board : MonoBehaviour //holds the tiles that shift after a match
{
	/// <summary>
	/// Static handle so tests can toggle isShifting without a board reference.
	/// </summary>
	public static Board instance;
	public bool isShifting; //true while tiles are still falling into place

	void Awake() {
		instance = GetComponent<Board> (); //the last board to wake replaces the static instance
	}
}
