using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class myPiceWork : MonoBehaviour {
    public GameObject cream,cream1;
    public Vector3 PieceFpos;
    public Vector3 PiecePos;
    public Vector3 Cream1Pos;
    // Use this for initialization
    void Start () {
		
	}
	/// <summary>
	/// Started by name elsewhere; the 0.001 s tween acts as a near-instant jump to PieceFpos before
	/// sliding to PiecePos.
	/// </summary>
	IEnumerator Move_1()
    {
        transform.DOMove(PieceFpos, 0.001f).SetEase(Ease.Linear);
        transform.DOMove(PiecePos, 0.5f).SetEase(Ease.Linear);
        transform.DOScale(new Vector3(1, 1, 0), 0.1f).SetEase(Ease.InOutBounce);
        if (cream1)
        {
            cream1.transform.DOLocalMove(Cream1Pos, 0.3f).SetDelay(0.1f).SetEase(Ease.OutBack);
        }
        yield return new WaitForSeconds(0.5f);
        // Counted after the 0.5 s slide; Scene2 reacts when this reaches exactly 4.
        GameManager.Instance.Count_Item ++;
      
        if (cream)
        {
            // Enabling the script triggers its OnEnable, which resets its flags and moves
            // its cream.
            cream.GetComponent<myitemSript>().enabled = true;
        }
    }
	// Update is called once per frame
	void Update () {
		
	}
}
