/*
 * Drives the piece-and-cream scene: Start resets GameManager.Instance.Count_Item, brings in the
 * first piece and pulses Next, and Move_ind shows a looping hint. Once four items are done, Update
 * brings in Next with particles and applause. Escape loads scene 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Scene2 : MonoBehaviour {
    public GameObject[] Pieces;
    public GameObject Cream1,ind,cream;
    // Use this for initialization
    void Start () {
        GameManager.Instance.Count_Item = 0;
        Pieces[0].transform.DOMove(new Vector3(1.66f, -2.82f, 0), 0.5f).SetEase(Ease.OutBack).SetDelay(0.5f);
        GameObject.Find("Next").transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        StartCoroutine("Move_ind");
    }
   public IEnumerator  Move_ind()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        ind.SetActive(true);
        // Restarts from its start point forever until Stop_ind pauses it, and myitemSript can
        // start this coroutine again.
        ind.transform.DOMove(new Vector3(-1.42f, -1.43f, 0), 0.9f).SetEase(Ease.Linear).SetDelay(0.1f).SetLoops(-1, LoopType.Restart);
    }
   public IEnumerator    Stop_ind()
    {
        ind.transform.DOPause();
        // The tween is paused first so it cannot overwrite this reset position.
        ind.transform.position = new Vector3(-0.12f, -3.75f, 0);
        yield return new WaitForSeconds(0.01f);
        ind.SetActive(false);
        GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
    }
    IEnumerator Next1()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(3);
    }
	// Update is called once per frame
	void Update () {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(1);
        }
        // Setting the count to 5 lets this block run once, not on every frame while the count
        // stays 4.
        if (GameManager.Instance.Count_Item == 4)
        {
             GameObject.Find("Next").transform.DOLocalMove(new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(0.5f);
            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
            GameManager.Instance.Count_Item = 5;
        }
	}
}
