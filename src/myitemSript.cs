using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class myitemSript : MonoBehaviour {
    public GameObject bag, Cream1, mypices;
    public Vector3 BagPos;
    /// <summary>
    /// Each item keeps its own flags; its OnEnable sets them again.
    /// </summary>
    public bool Fill_1,Fill_2;
	// Use this for initialization
    private void OnEnable()
    {
        // Both flags reset when this item is enabled, which opens its Move_Bag and Stop_Move.
        Fill_1 = Fill_2 = true;
        if (Cream1)
        {
            Cream1.transform.DOMove(BagPos, 0.5f).SetEase(Ease.OutBounce);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}

    public void stopMyanim()
    {
        // Clearing Fill_2 stops Move_Bag and Stop_Move from touching the Animator after this step
        // ends.
        Fill_2 = false;
        gameObject.GetComponent<Animator>().enabled = false;
        // Both bag lines are skipped when the bag is missing.
        if(bag)
        {
      bag.gameObject.transform.DOMove(new Vector3(7.89f, 1.62f, 0),0.5f).SetEase(Ease.Linear);
       bag.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        }
        GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Bag_S").GetComponent<AudioSource>().Stop();
        GameObject.Find("Part_S").GetComponent<AudioSource>().Play();
        if (mypices)
            StartCoroutine("adddragToPiece");
    }

    IEnumerator adddragToPiece()
    {
        mypices.transform.DOMove(new Vector3(1.66f, -2.82f, 0),0.5f).SetDelay(0.5f).SetEase(Ease.OutBack);
        // Replays the hint pointer on the Scene2 object, so this only works in a scene that has
        // one.
        GameObject.Find("Scene2").GetComponent<Scene2>().StartCoroutine("Move_ind");
        // The piece gets Drag only after its 0.5 s delay plus 0.5 s move have finished; the
        // collider follows 0.1 s later.
        yield return new WaitForSeconds(1.2f);
        mypices.AddComponent<Drag>();
        yield return new WaitForSeconds(0.1f);
        mypices.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// Press handler: the animator runs only while Fill_2 is still set, but particles and sound
    /// always start.
    /// </summary>
    public void Move_Bag()
    {
        if (Fill_2)
        {
            Fill_1 = false;
            gameObject.GetComponent<Animator>().enabled = true;
        }
        bag.transform.GetChild(0).GetComponent<ParticleSystem>().Play();
        GameObject.Find("Bag_S").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Release handler, mirroring Move_Bag.
    /// </summary>
    public void  Stop_Move()
    {
        if (Fill_2)
        {
            Fill_1 = true;
            gameObject.GetComponent<Animator>().enabled = false;
        }
        bag.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Bag_S").GetComponent<AudioSource>().Stop();
    }

   
}
