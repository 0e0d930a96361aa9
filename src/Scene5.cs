/*
 * Runs a pouring step. The cake and bowl tween in, an indicator loops toward the cake, and
 * Move_Bowl tips the bowl, starts the pour animation and clears Fill_It. While Fill_It is false,
 * Update grows the Fill_top image's fill each frame. Reaching a full fill sets Fill_It again and
 * starts Stop_It, which ends the pour, celebrates and brings in the Next button. Next1 shows a
 * rewarded ad, stores loadScene as 1 in PlayerPrefs and loads scene 6.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Scene5 : MonoBehaviour
{
    public GameObject Cake,Bowl,Layer,Fill_top ,Anim,Next,ind;
    bool Fill_It;
    void Start()
    {
        Cake.transform.DOJump(new Vector3(-1.01f, -0.35f, 0), 2, 1, 0.8f).SetDelay(0.4f);
        Cake.transform.DOShakeScale(0.3f, new Vector3(.1f, .1f, -100), 1, 3).SetDelay(1f);

        Bowl.transform.DOMove(new Vector3(1.58f, -2.69f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(1.5f);

        // Keeping this true stops Update from filling until Move_Bowl starts the pour.
        Fill_It = true;
        Next.transform.DOScale(new Vector3(1.1f, 1.1f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        StartCoroutine("move_ind");
    }
    IEnumerator move_ind()
    {
        yield return new WaitForSeconds(0.4f);
        
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
        // Together with the first wait, the indicator appears 1.7 s in, after the bowl's delayed
        // 1.5 s entry has begun.
        yield return new WaitForSeconds(1.3f);
        ind.SetActive(true);
        ind.transform.DOMove(new Vector3(-0.84f, 1.02f, 0), 1).SetEase(Ease.Linear).SetDelay(0.1f).SetLoops(-1,LoopType.Restart);
    }
    IEnumerator Move_Bowl()
    {     
       Bowl.transform.DOMove(new Vector3(-0.53f, 2.4f, 0), 0.4f).SetEase(Ease.Linear);
        Bowl.transform.DORotate(new Vector3(0, 0, 70f), 0.4f, RotateMode.Fast);

        GameObject.Find("Stand").transform.DOMove(new Vector3(-1.07f,-2.74f,0),0.2f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(0.5f);
        // Sorting order 10 draws the pour animation in front; Stop_It restores it to 0.
        Anim.GetComponent<SpriteRenderer>().sortingOrder = 10;
        Anim.GetComponent<Animator>().enabled = true;
        GameObject.Find("liquid_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.2f);
        Layer.transform.DOLocalMove(new Vector3(-2.101f,-0.331f,0), 9).SetEase(Ease.Linear);
        // Clearing the flag last starts the per-frame fill in Update while the Layer tween runs
        // over 9 s.
        Fill_It = false;
    }
    IEnumerator Stop_It()
    {
        GameObject.Find("liquid_S").GetComponent<AudioSource>().Stop();

        Anim.GetComponent<Animator>().enabled = false;
        Anim.GetComponent<SpriteRenderer>().sortingOrder = 0;

        yield return new WaitForSeconds(0.2f);
        Bowl.transform.DORotate(new Vector3(0, 0, 0), 0.2f, RotateMode.Fast);

        GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
        yield return new WaitForSeconds(0.3f);

        // The bowl leaves to x = 7 before Stand jumps back into place.
        Bowl.transform.DOMove(new Vector3(7f, 2.49f, 0), 0.4f).SetEase(Ease.Linear);
        
        yield return new WaitForSeconds(0.4f);

        GameObject.Find("Stand").transform.DOJump(new Vector3(0, -2.2f, 0), 2, 1, 0.8f).SetDelay(0.4f);
        GameObject.Find("Stand").transform.DOScale(new Vector3(1, 1, 0), 0.4f).SetEase(Ease.OutBack);

         yield return new WaitForSeconds(0.4f);
         Next.transform.DOLocalMove(new Vector3(2.35f, 2.24f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(0.5f);
    }
    IEnumerator Next1()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
        AdsController.Instance.ShowRewardedVideAd();
        yield return new WaitForSeconds(0.5f);
        PlayerPrefs.SetInt("loadScene", 1);
        SceneManager.LoadScene(6);
    }
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(4);
        }

        if (!Fill_It)
        {
            // Per-frame step: starting from a fill of 0, 334 frames give 1.002, so completion
            // depends on frame count, not elapsed time.
            Fill_top.GetComponent<Image>().fillAmount += 0.003f;

            if(Fill_top.GetComponent<Image>().fillAmount >= 1)
            {
                // Setting the flag before starting the coroutine keeps later frames from starting
                // Stop_It again.
                Fill_It = true;
                StartCoroutine("Stop_It");
            }
        }
    }
}
