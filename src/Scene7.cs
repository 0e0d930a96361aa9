/*
 * Runs a pouring step. Two bowls and a cone slide in with timed jump sounds. Move_Bowl tips bowl1,
 * starts the pour animation and clears fill_it. Update then fills the layer image. When the image
 * is full, Stop_It restores the bowl and uses the PlayerPrefs counter "loadScene7" to reload for
 * three rounds before showing the next button.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene7 : MonoBehaviour {

	public GameObject bowl1;
	public GameObject cone;
	public GameObject bowl2;
	public GameObject layer;
	public GameObject anim;
	public GameObject next;
	/// <summary>
	/// True means idle. Update fills the layer only while it is false.
	/// </summary>
	bool fill_it;
	// Use this for initialization
	void Start () {

		bowl2.transform.DOLocalMove (new Vector3 (-0.16f, -3.02f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay(0.5f);
		cone.transform.DOLocalMove (new Vector3 (1.43f, -0.65f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay(1f);

		bowl1.transform.DOLocalMove (new Vector3 (0.81f, 2.14f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay(1.5f);
		fill_it = true;
		next.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.7f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);

		StartCoroutine ("plays");

	}




	/// <summary>
	/// The three sounds are timed to the staggered entry moves in Start, at 0.5, 1 and 1.5 seconds.
	/// </summary>
	IEnumerator plays() {

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("jump_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("jump_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("jump_S").GetComponent<AudioSource> ().Play ();
	}

	public IEnumerator Move_Bowl() {

		bowl1.transform.DOMove (new Vector3 (0.23f, 2.01f, 0), 0.4f).SetEase (Ease.Linear);
		bowl1.transform.DORotate (new Vector3 (0,0,88.78f), 0.4f);
		yield return new WaitForSeconds (0.5f);
		anim.GetComponent<SpriteRenderer> ().sortingOrder = 17;
		anim.GetComponent<Animator> ().enabled = true;

		GameObject.Find ("cream_S").GetComponent<AudioSource> ().Play ();

		// The 7 second slide runs on its own and is not linked to the fill rate in Update.
		GameObject.Find ("Layer").transform.DOLocalMove (new Vector3 (-1.66f, 0, 0), 7).SetEase (Ease.Linear);

		// fill_it is cleared half a second after the pour begins, so the fill lags the animation.
		yield return new WaitForSeconds (0.5f);
		fill_it = false;
	}

	IEnumerator Stop_It() {

		GameObject.Find ("cream_S").GetComponent<AudioSource> ().Stop ();

		yield return new WaitForSeconds (0.5f);
		anim.GetComponent<Animator> ().enabled = false;
		anim.GetComponent<SpriteRenderer> ().sortingOrder = 0;
		yield return new WaitForSeconds (0.2f);
		bowl1.transform.DOMove (new Vector3 (0.23f, 2.01f, 0), 0.2f).SetEase (Ease.Linear);
		bowl1.transform.DORotate (new Vector3 (0,0,0), 0.1f);

		yield return new WaitForSeconds (0.2f);
		bowl1.transform.DOMove (new Vector3 (6, 2.01f, 0), 0.4f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (0.5f);

		// The cone leaves only when the counter is below 3. On the last round it stays.
		if(PlayerPrefs.GetInt ("loadScene7") < 3){
			cone.transform.DOLocalMove (new Vector3 (8f,-0.65f,0), 1f).SetEase (Ease.Linear);
		}

		yield return new WaitForSeconds (1f);
		// Scene6's Next1 sets the counter to 1. It is raised to 2 and 3 with a reload each time.
		// Reaching 4 shows the next button, particles and clapping instead.
		PlayerPrefs.SetInt("loadScene7",PlayerPrefs.GetInt("loadScene7")+1);
		if(PlayerPrefs.GetInt("loadScene7") < 4){
			Application.LoadLevel (Application.loadedLevel);
		} else {
			next.transform.DOLocalMove (new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase (Ease.OutBounce).SetDelay(0.5f);
			GameObject.Find ("Particle_1").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Clapping_S").GetComponent<AudioSource> ().Play ();
		}
	}

	IEnumerator Next1() {

		GameObject.Find ("click_S").GetComponent<AudioSource> ().Play ();
		yield return new WaitForSeconds (0.5f);
		AdsController.Instance.ShowInterstitialAd();
		Application.LoadLevel(8);


	}

	// Update is called once per frame
	void Update () {


		// The image grows 0.005 per frame, about 200 frames from empty to full.
		if (!fill_it && layer.GetComponent<UnityEngine.UI.Image> ().fillAmount < 1) {
		
			layer.GetComponent<UnityEngine.UI.Image> ().fillAmount += 0.005f;
			if (layer.GetComponent<UnityEngine.UI.Image> ().fillAmount >= 1) {
			
				StartCoroutine ("Stop_It");
				// Setting fill_it back to true on the frame the image fills ensures Stop_It and
				// the particles start only once.
				fill_it = true;
				GameObject.Find ("Gud1").GetComponent<ParticleSystem> ().Play ();
				GameObject.Find ("Part_S").GetComponent<AudioSource> ().Play ();
			}
		}
	}
}
