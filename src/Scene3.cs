/*
 * Runs a cake-decorating step. The cake, bowl and spoon tween into place, then the player holds
 * the mouse to sweep the spoon over the cake, which stamps Mask instances under the Masks object.
 * Hide_It gates that drag input: it starts true, Move_Spoon clears it once the spoon has scooped
 * and returned, and the completion branch in Update sets it again. Count tallies frames spent over
 * the cake; at 125 the step finishes once, celebrates and slides in the Next button, whose Next1
 * coroutine shows an interstitial ad and loads scene 4.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene3 : MonoBehaviour
{
    public GameObject Spoon, Mask,Next,Cream,Cake,Bowl;
    bool Hide_It;
    Vector3 Position;
    /// <summary>
    /// Frames in which the spoon was held over the Cake-tagged object; the default 0 starts the
    /// tally, and 126 marks the step as done.
    /// </summary>
    int Count;
    void Start()
    {
        GameManager.Instance.Chk_Bowl = false;
        // Keeps the drag branch in Update inactive until Move_Spoon clears this flag.
        Hide_It = true;

        Cake.transform.DOJump(new Vector3(-1.01f, -0.4f, 0), 2, 1, 0.8f).SetDelay(0.4f);
        Cake.transform.DOShakeScale(0.3f, new Vector3(.1f, .1f, -100),1,3).SetDelay(1f);

        Bowl.transform.DOMove(new Vector3(1.8f,-2.39f,0),0.5f).SetEase(Ease.OutBounce).SetDelay(1.5f);
       Spoon.transform.DOMove(new Vector3(0.68f,-0.63f,0f),0.5f).SetEase(Ease.OutBounce).SetDelay(2f);

        Next.transform.DOScale(new Vector3(0.9f, 0.9f, 0), 0.7f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

        StartCoroutine("plays");
    }
    IEnumerator plays()
    {
        // The 0.4 s wait matches the cake's jump delay set in Start, so the sound lands with the
        // jump.
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
    }
    IEnumerator Move_Spoon()
    {
        // The collider stays off while the spoon travels to the bowl and back, about 1.1 s in all,
        // and comes back on only at the end, together with clearing Hide_It.
        Spoon.GetComponent<BoxCollider>().enabled = false;
        Spoon.transform.DOMove(new Vector3(1.82f,-1.94f,0),0.4f).SetEase(Ease.Linear);
        Spoon.transform.DORotate(new Vector3(0, 0, 29.72f), 0.4f, RotateMode.Fast);
        GameObject.Find("Piece").transform.DOScale(new Vector3(1, 1, 0),0.3f).SetEase(Ease.OutBack).SetDelay(0.2f);
        GameObject.Find("Crm").transform.DOLocalMove(new Vector3(0, -0.52f, 0), 0.1f).SetEase(Ease.Linear).SetDelay(0.2f);
        yield return new WaitForSeconds(0.5f);
        Spoon.AddComponent<Drag>();
        yield return new WaitForSeconds(0.3f);
        Spoon.transform.DOMove(new Vector3(0.817f, -0.413f, 0), 0.4f).SetEase(Ease.Linear);
        Spoon.transform.DORotate(new Vector3(0, 0, 0), 0.4f, RotateMode.Fast);
        yield return new WaitForSeconds(0.3f);
        Spoon.GetComponent<BoxCollider>().enabled = true;
        Hide_It = false;
    }
    IEnumerator Next1()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
        AdsController.Instance.ShowInterstitialAd();
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(4);    
    }
    void Update()
    {
        if(Input.GetKey(KeyCode.Escape))
        {
            SceneManager.LoadScene(2);
        }

        // This branch cannot run again: Hide_It stops further increments, and Count is moved past
        // 125 below and only ever grows afterwards.
        if(Count == 125)
        {
            Hide_It = true;

            // With masking turned off, the whole cream sprite shows, including any spots the spoon
            // missed.
            Cream.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
            Destroy(Spoon.GetComponent<Drag>());

            Spoon.transform.DOMove(new Vector3(7.82f, -1.94f, 0), 0.4f).SetEase(Ease.Linear);
            Next.transform.DOLocalMove(new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce).SetDelay(0.5f);

            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
            GameObject.Find("rub_s").GetComponent<AudioSource>().Stop();
            GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();

            Count = 126;
        }
       
        if(Input.GetMouseButton(0) && !Hide_It)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            Position = new Vector3(ray.origin.x, ray.origin.y, 0);
            // The spoon follows the cursor, using the ray origin's x and y with z fixed at 0.
            Spoon.transform.position = Position;

            RaycastHit hit;

            if(Physics.Raycast(ray,out hit,100 ))
            {
                if(hit.transform.tag == "Cake")
                {
                    GameObject Inst = Instantiate(Mask, Position, Quaternion.identity);
                    Inst.transform.parent = GameObject.Find("Masks").transform;

                    if(!GameObject.Find("rub_s").GetComponent<AudioSource>().isPlaying)
                    {
                        GameObject.Find("rub_s").GetComponent<AudioSource>().Play();
                    }

                    // Count goes up once per frame while the ray is over the cake, not once per
                    // new spot, so holding the spoon still for 125 frames also finishes the step.
                    Count++;
                }
            }
        }
    }
}
