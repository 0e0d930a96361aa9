/*
 * Fills an Image by a fixed step on each physics tick while enabled. When the Image is full, it
 * plays the success particles and sound and stops the piping sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class creameFillAmount : MonoBehaviour {
    bool b_start;

    private void OnEnable()
    {
        b_start = true;
    }

    private void FixedUpdate()
    {
        if (b_start)
        {
             // At 0.0047 per step, an empty Image is full after 213 steps.
             gameObject.GetComponent<Image>().fillAmount += 0.0047f;
            if ( gameObject.GetComponent<Image>().fillAmount>=1)
            {
                b_start = false;
                GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Part_S").GetComponent<AudioSource>().Play();
                GameObject.Find("Piping_S").GetComponent<AudioSource>().Stop();
            }
        }
    }
}
