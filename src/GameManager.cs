/*
 * Holds drag and scene progress flags in one lazily created shared instance that Drag reads and
 * writes.
 */
using UnityEngine;

public class GameManager {
	
	private static GameManager instance;

	private GameManager(){}

	public static GameManager Instance{
		get{
			if(instance == null){
				instance = new GameManager();
			}
			return instance;
		}
	}
	public bool Move_Knife;
	public int Count_Move;
	public Vector3 Old_Pos;
	public int Count_Item;
	public bool Chk_Bowl;
	public bool move_first;
}
