using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Hands the piping step on to the next cream object, or on the last item sends the scraper in.
/// </summary>
public class BagMove : MonoBehaviour {

    public GameObject NextObj,bag;
   public bool LastItem;
   public Vector3 NextPos;
    void Start () {
		
	}
    
     public  void Anim_Complete()
    {
        // Without LastItem the next object, if there is one, is shown and tweened to NextPos
        // while the bag is hidden.
        if(LastItem == false)
        {
            if(NextObj)
            {
            NextObj.SetActive(true);
          NextObj.transform.DOMove(NextPos, 0.5f).SetEase(Ease.OutBounce);
            }
            // The bag is deactivated right after its tween starts, so this slide is not seen
            // unless something re-enables it.
            bag.transform.DOLocalMove(new Vector3(7f, bag.transform.transform.position.y, 0), 0.5f).SetEase(Ease.OutBounce);
            bag.SetActive(false);
        }
        else
        {
            bag.SetActive(false);
            // Found by name each time; a scene with no object called Scraper throws here.
            GameObject.Find("Scraper").transform.DOJump(new Vector3(0.21f, -0.43f, 0), 2, 1, .8f, false).SetDelay(0.4f);

        }
        

    }
	// Update is called once per frame
	void Update () {
		
	}
}
