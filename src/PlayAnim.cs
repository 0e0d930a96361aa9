/*
 * Pauses and resumes a piping step: Play_Anim enables Anim_1's Animator and Anim_Cream's fill
 * script and starts Piping_S, and Stop_Anim turns the same three off.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class PlayAnim : MonoBehaviour {
    public GameObject Anim_1, Anim_Cream;
  
    public void Play_Anim()
    {
        Anim_1.GetComponent<Animator>().enabled = true;
        Anim_Cream.GetComponent<creameFillAmount>().enabled = true;
        // Stop_Anim leaves this indicator hidden.
        GameObject.Find("Scene4").GetComponent<Scene4>().ind.SetActive(false);
        GameObject.Find("Piping_S").GetComponent<AudioSource>().Play();
    }
    public void Stop_Anim()
    {
        Anim_1.GetComponent<Animator>().enabled = false;
        // Disabling the fill keeps its current amount, so the next Play_Anim resumes from there.
        Anim_Cream.GetComponent<creameFillAmount>().enabled = false;
        GameObject.Find("Piping_S").GetComponent<AudioSource>().Stop();

    }

    // Update is called once per frame
    void Update () {
		
	}
}
