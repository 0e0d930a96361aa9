/*
 * Runs a three-cut cake scene: Start tweens the cake, knife and a pulsing Next button into place.
 * Each Move_Knife call advances GameManager.Instance.Count_Move by one, moving a piece, the cut
 * line and the next piece, and Do_False re-sorts the knife when its tween ends. The third cut
 * sends the knife away, hides the line and brings in Next with particles and applause. Escape
 * loads scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Scene1 : MonoBehaviour {
    public GameObject Cake,Knife,Line, Next;
    public   GameObject[] Pieces;
    public Vector3[] linePos;
    public Vector3[] PiecePos;
	// Use this for initialization
	void Start () {

        // Both shared counters are cleared here so each load of the scene starts at the first cut.
        GameManager.Instance.Move_Knife = false;
        GameManager.Instance.Count_Move = 0;
    
        Cake.transform.DOJump(new Vector3(0, 0, 0), 2, 1, .8f, false).SetDelay(0.4f);
        Cake.transform.DOShakeScale(0.3f, new Vector3(0.1f, 0.1f, -100), 1, 3, true).SetDelay(1);
        Knife.transform.DOMove(new Vector3(1.77f, -2.03f, 0), 0.5f).SetDelay(1.2f).SetEase(Ease.OutBounce);
        // Loops forever as a yoyo, pulsing Next between its scale and 0.9.
        Next.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        StartCoroutine("plays");
    }
    IEnumerator plays()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
    }

   public void Move_Knife()
    {
        // Count_Move is raised in this same call, before the knife tween ends, so Do_False sees
        // the new value: after the first cut it reads 1.
        if (GameManager.Instance.Count_Move == 0)
        {
            Knife.transform.DOMove(new Vector3(1.77f, -2.7f, 0), 0.5f).SetEase(Ease.OutBounce).OnComplete(Do_False);
            Pieces[0].transform.DOLocalMove(new Vector3(-0.94f, -0.72f, 0), 0.5f).SetEase(Ease.OutBounce);
            Line.transform.position = linePos[0];
            Pieces[1].transform.position = PiecePos[0];
            GameManager.Instance.Count_Move += 1;
        }
        else if (GameManager.Instance.Count_Move == 1)
        {
            Knife.transform.DOMove(new Vector3(1.65f, -3.42f, 0), 0.5f).SetEase(Ease.OutBounce).OnComplete(Do_False);
            Pieces[1].transform.DOLocalMove(new Vector3(-0.94f, -1.14f, 0), 0.5f).SetEase(Ease.OutBounce);
            Line.transform.position = linePos[1];
            Pieces[2].transform.position = PiecePos[1];
            GameManager.Instance.Count_Move += 1;
        }
        else if (GameManager.Instance.Count_Move == 2)
        {
            Pieces[2].transform.DOLocalMove(new Vector3(-0.94f, -1.54f, 0), 0.5f).SetEase(Ease.OutBounce);
            Knife.transform.DOLocalMove(new Vector3(10.94f, -1.6f, 0), 0.5f).SetEase(Ease.OutBounce);
            GameManager.Instance.Count_Move++;
            Line.SetActive(false);
            Next.transform.DOLocalMove(new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(0.5f);
            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        }
        // The cut particle plays on every call, even once Count_Move is 3 and no branch runs.
        GameObject.Find("Particle_cut").GetComponent<ParticleSystem>().Play();  
    }

    void Do_False()
    {
        // A count of 1 (after the first cut) puts the knife at sorting order 7, and a count of 2
        // puts it at 5.
        if (GameManager.Instance.Count_Move == 1)
        {
            GameObject.Find("Knife").GetComponent<SpriteRenderer>().sortingOrder = 7;
        }
        if (GameManager.Instance.Count_Move == 2)
        {
            GameObject.Find("Knife").GetComponent<SpriteRenderer>().sortingOrder = 5;
        }
    }

    /// <summary>
    /// Plays the click sound and asks for an interstitial ad, then after half a second loads scene
    /// 2.
    /// </summary>
    IEnumerator Next1()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
        AdsController.Instance.ShowInterstitialAd();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(2);
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }

    }
}
