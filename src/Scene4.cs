/*
 * Runs a scraping step. The cake drops in, then a bag and a pulsing indicator appear. Each call to
 * Increase_Alpha cross-fades the cake sprite into Cake2 while fading seven cream images. Update
 * watches the cake's alpha and, once it reaches zero, ends the step a single time, guarded by
 * Stop_It: it removes the scraper's Drag and slides in the Next button, whose Next1 coroutine
 * loads scene 5.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene4 : MonoBehaviour
{
    public GameObject Cake,Cake2, Bag,Next,ind;
    bool Stop_It;
    void Start()
    {
        Cake.transform.DOJump(new Vector3(-1.01f,-0.17f,0),2,1,0.8f).SetDelay(0.4f);
        Cake.transform.DOShakeScale(0.3f, new Vector3(.1f, .1f, -100), 1, 3).SetDelay(1f);
        StartCoroutine("Move_Bag");
        Stop_It = false;
        Next.transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }
   
    IEnumerator Move_Bag()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.8f);
        // This runs 1.2 s after Start, once the cake's 0.4 s delayed, 0.8 s jump has landed.
        Bag.transform.DOMove(new Vector3(-0.0301f, 0.06f, 0), 0.5f).SetEase(Ease.OutBounce);

        ind.SetActive(true);
        ind.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        // After reparenting, Stand follows any later movement of Cake2.
        GameObject.Find("Stand").transform.SetParent(Cake2.transform);
    }
    /// <summary>
    /// Starting from a fully opaque cake, 200 calls at 0.005 each bring its alpha to 0 and trigger
    /// the finish in Update. Building the colour from a Vector4 also forces RGB to white on every
    /// call.
    /// </summary>
    public void Increase_Alpha()
    {
        Cake.GetComponent<SpriteRenderer>().color =new Vector4(1,1,1, Cake.GetComponent<SpriteRenderer>().color.a-0.005f);
        Cake2.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, Cake2.GetComponent<SpriteRenderer>().color.a + 0.005f);

        // The loop covers Cream1 through Cream7; each must exist in the scene, or GameObject.Find
        // returns null here.
        for (int i = 1; i < 8; i++)
        {
            GameObject.Find("Cream"+i).GetComponent<Image>().color = new Vector4(1,1,1, GameObject.Find("Cream" + i).GetComponent<Image>().color.a-0.005f);
        }

        ind.SetActive(false);

    }
    IEnumerator Next1()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(5);    
    }
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(3);
        }

        // Stop_It is set inside, so this branch runs only on the first frame the alpha is at or
        // below 0.
        if (Cake.GetComponent<SpriteRenderer>().color.a <= 0 && !Stop_It)
        {
            Destroy(GameObject.Find("Scraper").GetComponent<Drag>());
            GameObject.Find("Scraper").transform.DOMove(new Vector3(-7f, -0.43f, 0), 0.5f).SetEase(Ease.OutBounce);
            Next.transform.DOLocalMove(new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(0.5f);
            GameObject.Find("rub_s").GetComponent<AudioSource>().Stop();
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            Stop_It = true;
            Cake.transform.DOJump(new Vector3(0, -0.17f, 0), 2, 1, 0.8f).SetDelay(0.2f);
        }

       
    }
}
