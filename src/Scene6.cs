/*
 * Runs a cream-filling, mixing, ball-tapping and cup-filling sequence, driven by flags that Update
 * reads every frame. Fill_It/Stop_It and Melt_It/Stop_Melt only toggle Fill_Crm and melt, and
 * false means the step is running. The PlayerPrefs counter "loadScene" counts rounds. stick_work
 * raises it and reloads the scene until it reaches 4. Awake uses it so that reloads after the
 * first start from the post-mixing state.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Scene6 : MonoBehaviour {

	public GameObject Bag;
	public GameObject Cream;
	public GameObject Bowl1;
	public GameObject Bowl2;
	public GameObject Layer;
	public GameObject Layer2;
	public GameObject Btn;
	public GameObject hand1;
	public GameObject hand2;
	public GameObject table2;
	public GameObject cone;
	public GameObject spoon;
	public GameObject cup;
	public GameObject myMask;
	public GameObject[] bals;
	bool Fill_Crm;
	bool melt;
	public GameObject next;
	public GameObject ind;
	public GameObject ind2;
	Vector3 position;
	GameObject myobj;
	bool b_start;

	void Awake() {

		// A value of 1 plays the entry animation in Start. A value of 0 or an unset key takes
		// neither branch, so nothing slides in.
		if (PlayerPrefs.GetInt ("loadScene") == 1) {
			b_start = true;
			Debug.Log ("1");
		}

		// On later rounds the mix is shown as already done: Layer is hidden, Layer2 is fully
		// visible, and disable_all moves on to the ball step.
		if (PlayerPrefs.GetInt ("loadScene") > 1) {
		
			Layer.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			Layer2.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
			disable_all();
		}
	}

	// Use this for initialization
	void Start () {

		if (b_start) {
			Bowl2.transform.DOLocalMove (new Vector3 (-0.54f, -2.55f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay (0.5f);
			Bag.transform.DOLocalMove (new Vector3 (0.82f, -0.69f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay (1);
			StartCoroutine ("plays");
		}

		// Both flags start true, meaning idle, so Update neither fills nor fades until a button
		// handler clears them.
		Fill_Crm = true;
		melt = true; 
		next.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.7f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);

	}


	IEnumerator move_ind() {

		yield return new WaitForSeconds (1.2f);
		ind.SetActive (true);
		// The move has no start point, so each loop runs from the indicator's current spot to the
		// target and snaps back every second.
		ind.transform.DOMove (new Vector3 (-0.32f, -2.89f, 0), 1).SetEase (Ease.Linear).SetDelay (0.1f).SetLoops (-1, LoopType.Restart);

	}

	IEnumerator ind_pos () {

		ind.SetActive (false);
		// The looping tween is paused before the indicator is repositioned, so the loop does not
		// carry on from the reset spot.
		ind.transform.DOPause ();

		ind.transform.position = new Vector3 (-0.71f, 1.46f, 0);
		yield return new WaitForSeconds (0.001f);

		if (GameManager.Instance.move_first) {
			
			ind2.SetActive (true);
			ind2.transform.DOScale (new Vector3 (0.9f, 0.9f, 0), 0.5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
		}
	}

	public void Fill_It() {
	
		Fill_Crm = false;
		GameObject.Find ("Cream_S").GetComponent<AudioSource> ().Play ();
	}

	public void Stop_It() {

		Fill_Crm = true;
		GameObject.Find ("Cream_S").GetComponent<AudioSource> ().Stop ();
	}

	public void Melt_It() {
	
		melt = false;
		// The boost is applied only while the speed is at or below 0.5, so repeated presses stay
		// near 0.9. For example, 0.5 becomes 0.9, and Update then drains it by one unit per
		// second.
		if (Layer.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY <= 0.5f){
		
			Layer.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY += 0.4f;
			Layer2.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY += 0.4f;
		}

		hand1.GetComponent<Animator> ().enabled = true;
		hand2.GetComponent<Animator> ().enabled = true;
		GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Play ();
	}

	public void Stop_Melt() {

		melt = true;
		hand1.GetComponent<Animator> ().enabled = false;
		hand2.GetComponent<Animator> ().enabled = false;
		GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();

	}

	/// <summary>
	/// Used as the OnComplete callback of Bowl2's jump in disable_all, so the ball's collider
	/// switches on only after the bowl lands.
	/// </summary>
	void Active_collider(){
		bals [0].GetComponent<BoxCollider> ().enabled = true;
	}

	void Click_ball(){
		

		// Each call crossfades by 0.15: the ball loses alpha and its first child gains it.
		// Starting at 1, the seventh call leaves about -0.05, so the eighth call takes the else
		// branch.
		if(bals[0].GetComponent<SpriteRenderer>().color.a > 0f){
			bals[0].GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, bals[0].GetComponent<SpriteRenderer>().color.a - 0.15f);
			bals[0].transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, bals[0].transform.GetChild(0).GetComponent<SpriteRenderer>().color.a + 0.15f);
			ind2.SetActive (false);

			// Setting Jelly speed to 1 starts a wobble that Update decays by deltaTime until it
			// reaches 0.
			bals[0].GetComponent<_2dxFX_Jelly>().Speed = 1f;
			bals[0].transform.GetChild(0).GetComponent<_2dxFX_Jelly>().Speed = 1f;

			GameObject.Find ("Cl_S").GetComponent<AudioSource> ().Play ();

		} else {
		
			// The button is disabled first, so later taps cannot replay the jump or the particles.
			bals[0].GetComponent<tk2dButton>().enabled = false;
			bals[0].transform.DOLocalJump(new Vector3(1.59f,1.36f,0), 2, 1, 0.8f).SetDelay(0.4f);
			Bowl1.transform.DOMove (new Vector3 (-1.49f, 1.6f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay(0.6f);
			cone.transform.DOMove (new Vector3 (-0.64f, -2.3f, 0), 0.5f).SetEase (Ease.OutBack).SetDelay(0.3f);

			GameObject.Find ("Gud1").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("Part_S").GetComponent<AudioSource> ().Play ();

			bals[0].GetComponent<_2dxFX_Jelly>().Speed = 1f;
			bals[0].transform.GetChild(0).GetComponent<_2dxFX_Jelly>().Speed = 1f;

			StartCoroutine ("plays");
		}
	
	}

	IEnumerator plays() {

		yield return new WaitForSeconds (0.4f);
		GameObject.Find ("move_S").GetComponent<AudioSource> ().Play ();

	}

	/// <summary>
	/// Ends the mixing step: sound, wave effects and hand animators stop, the hands slide down, the
	/// button hides, and Bowl2 jumps and shrinks to 0.8 over the same 0.8 seconds.
	/// </summary>
	void disable_all() {

		GameObject.Find ("Mixing_S").GetComponent<AudioSource> ().Stop ();

		Layer.GetComponent<_2dxFX_Wave> ().enabled = false;
		Layer2.GetComponent<_2dxFX_Wave> ().enabled = false;

		GameObject.Find ("Hands").transform.DOLocalMove (new Vector3 (0.16f, -3, 0), 0.3f).SetEase (Ease.Linear);
		Btn.SetActive (false);

		hand1.GetComponent<Animator> ().enabled = false;
		hand2.GetComponent<Animator> ().enabled = false;

		table2.SetActive (true);

		Bowl2.transform.DOJump (new Vector3(-1.246058f, 1.75f, 0), 2, 1, 0.8f).SetDelay(0.4f).OnComplete(Active_collider);
		Bowl2.transform.DOScale (new Vector3 (0.8f, 0.8f, 0), 0.8f).SetEase (Ease.Linear).SetDelay(0.4f);
		StartCoroutine ("plays");
	}

	public IEnumerator Rotate_spoon() {

		spoon.transform.DOLocalMove (new Vector3 (0.82f, -1.35f, 0), 0.3f).SetEase (Ease.Linear);
		spoon.transform.DORotate (new Vector3 (0, 0, 29.72f), 0.3f);

		// The yield matches the 0.3 second tilt, so the cake and mix moves begin once the spoon is
		// in place.
		yield return new WaitForSeconds (0.3f);

		GameObject.Find ("Ccake").transform.DOLocalMove (new Vector3 (0, 0.42f, 0), 3f).SetEase (Ease.Linear);
		GameObject.Find ("mix").transform.DOLocalMove (new Vector3 (0.64f, 0.27f, 0), 3f).SetEase (Ease.Linear);
		GameObject.Find ("Particle_cone").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Spoon_S").GetComponent<AudioSource> ().Play ();

		// Waits out the 3 second Ccake and mix moves before returning the spoon.
		yield return new WaitForSeconds (3f);

		spoon.transform.DOLocalMove (new Vector3 (0.12f, 0.28f, 0), 0.3f).SetEase (Ease.Linear);
		spoon.transform.DORotate (new Vector3 (0, 0, 0), 0.3f);

		GameObject.Find ("Gud2").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Part_S").GetComponent<AudioSource> ().Play ();

		yield return new WaitForSeconds (0.4f);
		Bowl1.transform.DOMove (new Vector3 (-6, 1.6f, 0), 0.5f).SetEase (Ease.OutBack);

		// The ball can be dragged only from here on, after the spoon sequence and bowl exit.
		bals [0].AddComponent<Drag> ();

	}

	public IEnumerator Move_Cup() {

		bals[0].transform.DOLocalMove (new Vector3 (0, 1.84f, 0), 0.3f).SetEase (Ease.OutBack);
		bals[0].transform.DOScale (new Vector3(1.1f, 1.1f, 0), 0.3f).SetEase (Ease.OutBack);
		// The child's sorting order is raised to 13 so that it draws above sprites with a lower
		// order in its layer.
		bals [0].transform.GetChild (0).GetComponent<SpriteRenderer> ().sortingOrder = 13;
		cup.transform.DOMove (new Vector3 (2, 2.15f, 0), 0.5f).SetEase (Ease.OutBack);

		yield return new WaitForSeconds (0.3f);
	}


	IEnumerator stick_work(GameObject myObj) {
	
		myMask.SetActive (true);
		// The 0.01 second move snaps the object up. After the 0.1 second wait it slides down one
		// unit over 0.5 seconds.
		myObj.transform.DOLocalMove (new Vector3 (0, 3.53f, 0), 0.01f).SetEase (Ease.Linear);
		yield return new WaitForSeconds (0.1f);
		myObj.transform.DOLocalMove (new Vector3 (0, 2.53f, 0), 0.5f).SetEase (Ease.Linear);

		yield return new WaitForSeconds (1.3f);

		cup.transform.DOMove (new Vector3 (7,2.15f, 0), 1).SetEase (Ease.Linear);

		// The cone leaves only on rounds 1 and 2. On round 3 it stays for the final screen.
		if(PlayerPrefs.GetInt ("loadScene") < 3){
			cone.transform.DOMove (new Vector3 (-10, -2.58f, 0), 1).SetEase (Ease.Linear);
		}
		yield return new WaitForSeconds (0.6f);

		// With the counter starting at 1, rounds 1 to 3 each raise it. It reloads at 2 and 3 and
		// stops at 4. For example, round 3 writes 4, so the next button bounces in with particles
		// and clapping instead of a reload.
		PlayerPrefs.SetInt("loadScene", PlayerPrefs.GetInt("loadScene") + 1);
		if (PlayerPrefs.GetInt("loadScene") < 4) {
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
		// Resets Scene7's own round counter to 1 before loading build index 7.
		PlayerPrefs.SetInt("loadScene7",1);
		UnityEngine.SceneManagement.SceneManager.LoadScene(7);


	}


	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape) == true)
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene (5);
		}



		if (!melt) {
			if (Layer.GetComponent<SpriteRenderer> ().color.a > 0) {
				// The fade is per frame, not per second. Layer loses 0.003 alpha per frame, about
				// 334 frames from 1 to 0, while Cream fades faster at 0.005.
				Layer.GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, Layer.GetComponent<SpriteRenderer> ().color.a - 0.003f);
				Layer2.GetComponent<SpriteRenderer> ().color = new Vector4 (1, 1, 1, Layer2.GetComponent<SpriteRenderer> ().color.a + 0.003f);
				Cream.GetComponent<UnityEngine.UI.Image> ().color = new Vector4 (1, 1, 1, Cream.GetComponent<UnityEngine.UI.Image> ().color.a - 0.005f);

				// Because the outer check needs alpha above 0, this block runs only on the frame
				// alpha crosses 0. So move_ind and disable_all start once.
				if (Layer.GetComponent<SpriteRenderer> ().color.a <= 0) {
					StartCoroutine ("move_ind");
					disable_all ();

				}

			}
		}
		// Decays the wave speed set by Melt_It. It can end slightly below 0, which stops the
		// decay.
		if (Layer.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY > 0) {
			Layer.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY -= Time.deltaTime;
			Layer2.GetComponent<_2dxFX_Wave> ().AutoPlaySpeedY -= Time.deltaTime;

		}

		if (bals [0].GetComponent<_2dxFX_Jelly> ().Speed > 0) {
			bals [0].GetComponent<_2dxFX_Jelly> ().Speed -= Time.deltaTime;
			bals [0].transform.GetChild (0).GetComponent<_2dxFX_Jelly> ().Speed -= Time.deltaTime;
		}
		// The fill grows 0.007 per frame, about 143 frames from empty to full, and only while the
		// fill button holds Fill_Crm false.
		if (Cream.GetComponent<UnityEngine.UI.Image> ().fillAmount < 1 && !Fill_Crm) {
			Cream.GetComponent<UnityEngine.UI.Image> ().fillAmount += 0.007f;
			if (Cream.GetComponent<UnityEngine.UI.Image> ().fillAmount >= 1) {
				Bag.transform.DOLocalMove (new Vector3 (7, -0.69f, 0), 0.5f).SetEase (Ease.OutBack);
				// Setting Fill_Crm to true here stops the filling even if Stop_It is never called.
				// The bag leaves, and the mix button and hands appear.
				Fill_Crm = true;
				Btn.SetActive (true);
				GameObject.Find ("Hands").transform.DOLocalMove (new Vector3 (0.16f, 0.3f, 0), 0.5f).SetEase (Ease.Linear);
				GameObject.Find ("Cream_S").GetComponent<AudioSource> ().Stop ();
			}
		}
	}
}
