/*
 * Runs one cake-decorating scene as a fixed sequence of stages driven by DOTween animations and
 * scene buttons. Three cones are placed one at a time, with each finished tween starting the next
 * stage. The next button then swaps in the face, fruit and candy pickers, and taps on the cake
 * leave bite masks until the end buttons appear. Shared counters and flags carry progress between
 * the button handlers and Update, and most objects and sounds are looked up by name with
 * GameObject.Find.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Scene8 : MonoBehaviour
{
	public GameObject cone1,cone2,cone3,cake,next;

	public GameObject[] panels,btns;

	/// <summary>
	/// Stage of cone placement: 0, 1 and 2 pick the cone to move, and 3 means all three are placed.
	/// </summary>
	int count_cone;

	Vector3 position;

	public GameObject[] faces,fruits,candies;

	GameObject myobj;

	/// <summary>
	/// createone blocks a new face while one is still jumping. fce, frut and cndy record that a
	/// face, fruit and candy were placed. gonext tells which half of Next1 runs, and eat_it stays
	/// true until eating starts.
	/// </summary>
	bool createone,gonext,fce,frut,cndy,eat_it;

	/// <summary>
	/// Taps on the cake since eating began or since the last Eat_Again1. 30 shows the end buttons,
	/// and 31 marks them as shown.
	/// </summary>
	int count_eat;

	public GameObject eat,eat_again,home,replay,rate,mask,circle;
	/// <summary>
	/// Plays the opening animations and resets the stage state. The end buttons start their endless
	/// wobble here, so it is already running when Update slides them into view.
	/// </summary>
	void Start()
	{
        cake.transform.DOJump(new Vector3(0, -2.08f, 0), 2, 1, 0.8f)
          .SetDelay(0.4f);

        cake.transform.DOShakeScale(0.3f, new Vector3(0.1f, 0.1f, -100f), 1, 3f, true)
            .SetDelay(1f);

        cone1.transform.DOLocalMove(new Vector3(2.06f, 2.42f, 0), 0.5f).SetEase(Ease.Linear)
            .SetDelay(1.5f);

        cone1.transform.DORotate(new Vector3(0, 0, 360), 0.7f, RotateMode.FastBeyond360)
            .SetDelay(2f);

        count_cone = 0;

        next.transform.DOScale(new Vector3(0.9f, 0.9f, 0f), 0.7f).SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Yoyo);

        gonext = false;

        fce = false;
        frut = false;
        cndy = false;

        eat_it = true;

        count_eat = 0;

        replay.transform.DORotate(new Vector3(0, 0, 10f), 0.7f, RotateMode.Fast).SetEase(Ease.InBounce)
            .SetLoops(-1, LoopType.Yoyo);

        home.transform.DORotate(new Vector3(0, 0, -10f), 0.6f, RotateMode.Fast).SetEase(Ease.Linear)
            .SetLoops(-1, LoopType.Yoyo);

        rate.transform.DORotate(new Vector3(0, 0, 15f), 0.5f, RotateMode.Fast).SetEase(Ease.OutBack)
            .SetLoops(-1, LoopType.Yoyo);

        eat_again.transform.DORotate(new Vector3(0, 0, 30f), 0.9f, RotateMode.Fast).SetEase(Ease.InBounce)
            .SetLoops(-1, LoopType.Yoyo);

        // Jump sounds at 0.4s, 1.4s and 1.7s after start; the first matches the cake jump delay.
        StartCoroutine("plays");
	}
    IEnumerator plays()
    {
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(1f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.3f);
        GameObject.Find("jump_S").GetComponent<AudioSource>().Play();


    }

    /// <summary>
    /// count_cone, not the argument, picks which cone moves. The argument only names the "Cone"
    /// button whose tk2dButton and collider are turned off, so it cannot be pressed twice.
    /// </summary>
    IEnumerator Move_Cone(int cone)
    {
        GameObject.Find("Cone"+cone).GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Cone" + cone).GetComponent<BoxCollider>().enabled = false;
        GameObject.Find("click_cone").GetComponent<AudioSource>().Play();

        if (count_cone == 0)
        {

            // enable_other runs only when the 2s slide ends, so the next stage cannot start early.
            cone1.transform.DOLocalMove(new Vector3(1.38f, 0.71f, 0), 2f).SetEase(Ease.Linear)
            .OnComplete(enable_other);

            yield return new WaitForSeconds(0.1f);


        }
        else if (count_cone == 1)
        {
            cone2.transform.DOLocalMove(new Vector3(0.09f, 0.83f, 0), 2f).SetEase(Ease.Linear)
            .OnComplete(enable_other);
        }
        else if (count_cone == 2)
        {
            cone3.transform.DOLocalMove(new Vector3(-1.3f, 0.59f, 0), 2f).SetEase(Ease.Linear)
            .OnComplete(enable_other);
        }

    }

    /// <summary>
    /// Finishes the current cone stage and starts the next. Example: at count_cone 0 it unmasks
    /// cone1, removes Top1, sets count_cone to 1 and flies cone2 in, so the next Move_Cone moves
    /// cone2.
    /// </summary>
    void enable_other()
    {
        if (count_cone == 0)
        {
            cone1.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
            Destroy(GameObject.Find("Top1"));
           
            count_cone++;

            cone2.transform.DOLocalMove(new Vector3(-0.16f, 2.42f, 0), 0.5f).SetEase(Ease.Linear)
            .SetDelay(0.5f);

            cone2.transform.DORotate(new Vector3(0, 0, 390), 0.7f, RotateMode.FastBeyond360)
            .SetDelay(0.6f);

			// Parenting to the cake makes the placed cone follow the cake's later jumps.
			cone1.transform.SetParent(cake.transform);

            StartCoroutine("plAYS1");
        }
        else if (count_cone == 1)
        {
            cone2.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
            Destroy(GameObject.Find("Top2"));
            count_cone++;

            cone3.transform.DOLocalMove(new Vector3(-2.53f, 2.42f, 0), 0.5f).SetEase(Ease.Linear)
            .SetDelay(0.5f);

            cone3.transform.DORotate(new Vector3(0, 0, 415), 0.7f, RotateMode.FastBeyond360)
            .SetDelay(0.6f);

            cone2.transform.SetParent(cake.transform);

            StartCoroutine("plAYS1");
        }
        else if (count_cone == 2)
        {
            cone3.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;
            Destroy(GameObject.Find("Top3"));
            count_cone++;

			cone3.transform.SetParent(cake.transform);

            // With all three cones placed, the next button slides into view.
            next.transform.DOLocalMove(new Vector3(2.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce)
            .SetDelay(0.5f);
        }

        // This effect and sound play after every stage, whichever branch ran.
        GameObject.Find("Gud1").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Part_S").GetComponent<AudioSource>().Play();
    }

	IEnumerator plAYS1()
	{
		GameObject.Find("jump_S").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(0.3f);
		GameObject.Find("jump_S").GetComponent<AudioSource>().Play();
	}
	 
	/// <summary>
	/// First call: moves the cake aside, shows the three picker buttons after 0.5s and sets gonext.
	/// Second call: hides pickers and panels, centres the cake and brings in the eat button with
	/// its spinning circle.
	/// </summary>
	IEnumerator Next1()
    {

        // The next button leaves the screen on both calls; Update brings it back once toppings are
        // placed.
        next.transform.DOLocalMove(new Vector3(7.19f, 1.33f, 0), 0.5f).SetEase(Ease.OutBounce);

        if (gonext == false)
        {

			
            cake.transform.DOJump(new Vector3(-0.48f, -0.87f, 0), 2, 1, 0.8f)
          .SetDelay(0.4f);

			GameObject.Find("jump_S").GetComponent<AudioSource>().Play();

			yield return new WaitForSeconds(0.5f);

            for (int i = 0; i < 3; i++)
            {
                btns[i].SetActive(true);
            }

            // gonext is set only after the 0.5s wait, so the second branch is reached on a later
            // call.
            gonext = true;

            AdsController.Instance.ShowRewardedVideAd();

        }
        else if (gonext == true)
        {
            for (int i = 0; i < 3; i++)
            {
                panels[i].SetActive(false);
                btns[i].SetActive(false);
            }

            cake.transform.DOJump(new Vector3(0, -0.87f, 0), 2, 1, 0.8f)
          .SetDelay(0.4f);

            eat.transform.DOMove(new Vector3(0, 0.82f, -1f), 0.5f).SetEase(Ease.OutBounce);

			circle.SetActive(true);

			iTween.RotateBy(circle, iTween.Hash("z", -360f, "speed", 100f, "easetype", "linear"));

            GameObject.Find("Particle_1").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Clapping_S").GetComponent<AudioSource>().Play();
        }

    }

    /// <summary>
    /// one is 1-based: 2 hides every panel and then shows panels[1]. panels needs at least three
    /// entries.
    /// </summary>
    void select_one(int one)
    {
        for (int i = 0; i < 3; i++)
        {
            panels[i].SetActive(false);
        }

        panels[one - 1].SetActive(true);

        GameObject.Find("C_S").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// A face spawns at the pointer's world x and y, then jumps to a fixed spot on the cake. The
    /// createone gate ignores further calls until DoFalse runs at the end of the jump.
    /// </summary>
    public void Create_Face(int face)
    {
        if (createone == false)
        {
            Ray a = Camera.main.ScreenPointToRay(Input.mousePosition);

            position = new Vector3(a.origin.x, a.origin.y, 0);

            myobj = Instantiate(faces[face-1], position, Quaternion.identity);

            myobj.transform.DOJump(new Vector3(-0.49f, -1.74f, 0), 2, 1, 0.7f).OnComplete(DoFalse);

            myobj.transform.DORotate(new Vector3(0, 0, 360), 0.3f, RotateMode.FastBeyond360).SetDelay(0.4f);

            myobj.transform.SetParent(GameObject.Find("facesp").transform);

            createone = true;

            GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();

            StartCoroutine("plays1");
        }
    }

	IEnumerator plays1()
	{
		yield return new WaitForSeconds(0.4f);

		GameObject.Find("rotate_S").GetComponent<AudioSource>().Play();
	}

    /// <summary>
    /// Keeps only the newest face under facesp by destroying every child except the last. With 3
    /// children it destroys indices 0 and 1. Destroy is deferred to the end of the frame, so the
    /// indices do not shift during the loop.
    /// </summary>
    void DoFalse()
    {
        for(int i=0; i< GameObject.Find("facesp").transform.childCount -1; i++)
        {
            Destroy(GameObject.Find("facesp").transform.GetChild(i).gameObject);
        }

        createone = false;

        // Setting fce again lets Update re-send the next button after each new face.
        fce = true;
    }
    /// <summary>
    /// Fruits have no gate, so each tap adds one more. Each lands at a random point with x in
    /// -2.13..0.97 and y in -2.21..0.86, and a 0.001s scale tween sets its size to half almost at
    /// once.
    /// </summary>
    public void Create_Fruits(int fruit)
    {
        Ray a = Camera.main.ScreenPointToRay(Input.mousePosition);

        position = new Vector3(a.origin.x, a.origin.y, 0);

        myobj = Instantiate(fruits[fruit - 1], position, Quaternion.identity);

        myobj.transform.DOJump(new Vector3(Random.Range(-2.13f, 0.97f), Random.Range(-2.21f, 0.86f), 0), 2, 1, 0.7f);

        myobj.transform.DORotate(new Vector3(0, 0, Random.Range(0, 360f)), 0.3f, RotateMode.FastBeyond360).SetDelay(0.4f);

        myobj.transform.DOScale(new Vector3(0.5f, 0.5f, 0f), 0.001f).SetEase(Ease.Linear);

        myobj.transform.SetParent(GameObject.Find("fruitp").transform);

        frut = true;

        GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Same as Create_Fruits but at full scale; candies share the fruitp parent, so click_eat also
    /// reaches them.
    /// </summary>
    public void Create_candies(int candy)
    {
        Ray a = Camera.main.ScreenPointToRay(Input.mousePosition);

        position = new Vector3(a.origin.x, a.origin.y, 0);

        myobj = Instantiate(candies[candy - 1], position, Quaternion.identity);

        myobj.transform.DOJump(new Vector3(Random.Range(-2.13f, 0.97f), Random.Range(-2.21f, 0.86f), 0), 2, 1, 0.7f);

        myobj.transform.DORotate(new Vector3(0, 0, Random.Range(0, 360f)), 0.3f, RotateMode.FastBeyond360).SetDelay(0.4f);

        myobj.transform.DOScale(new Vector3(1, 1, 0), 0.001f).SetEase(Ease.Linear);

        myobj.transform.SetParent(GameObject.Find("fruitp").transform);

        cndy = true;

        GameObject.Find("Click_S2").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Raises the eat button and enables biting in Update. It also strips Drag from every topping
    /// under fruitp so they can no longer be moved.
    /// </summary>
    void click_eat()
    {
        eat.transform.DOMove(new Vector3(0, 7.82f, -1f), 0.5f).SetEase(Ease.OutBounce);

        eat_it = false;

        for (int i = 0; i < GameObject.Find("fruitp").transform.childCount; i++)
        {
            Destroy(GameObject.Find("fruitp").transform.GetChild(i).gameObject.GetComponent<Drag>());
        }

        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Clears the bites and sends the end buttons back above the view so eating can be replayed.
    /// eat_it stays false, so taps keep biting.
    /// </summary>
    void Eat_Again1()
    {
        count_eat = 0;

        // Removing the masks restores the look of the uneaten cake.
        for (int i = 0; i < GameObject.Find("Masks").transform.childCount; i++)
        {
            Destroy(GameObject.Find("Masks").transform.GetChild(i).gameObject);
        }

        replay.transform.DOLocalMove(new Vector3(-2.27f, 6f, -1f), 0.3f).SetEase(Ease.OutBack)
        .SetDelay(0.1f);

        home.transform.DOLocalMove(new Vector3(-0.67f, 6f, 0), 1f).SetEase(Ease.OutBounce)
        .SetDelay(0.2f);

        rate.transform.DOLocalMove(new Vector3(0.88f, 6f, 0), 1f).SetEase(Ease.OutBack)
        .SetDelay(0.2f);

        eat_again.transform.DOLocalMove(new Vector3(2.4f, 6f, 0), 1f).SetEase(Ease.OutBounce)
        .SetDelay(0.2f);

        GameObject.Find("click_S").GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// The 0.5s wait lets the click sound play before scene build index 1 loads; Click_Home does
    /// the same for index 0.
    /// </summary>
    IEnumerator Click_Replay()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene(1);
    }

    IEnumerator Click_Home()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);

        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Opens the store page after the click sound.
    /// </summary>
    IEnumerator Click_Rate()
    {
        GameObject.Find("click_S").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(0.5f);

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cone.cake.cooking.game");
    }

    void Update()
    {
        // Clearing fce makes this fire once per time all three flags become true, not on every
        // frame.
        if (fce == true && frut == true && cndy == true)
        {
            next.transform.DOLocalMove(new Vector3(2.19f, 3.19f, 0), 0.5f).SetEase(Ease.OutBounce)
            .SetDelay(0.5f);

            fce = false;
        }

        // Jumping count_eat to 31 shows the buttons only once. Later taps count past 31, so 30 is
        // not reached again until Eat_Again1 resets the counter.
        if (count_eat == 30)
        {
            replay.transform.DOLocalMove(new Vector3(-2.27f, 3.13f, -1f), 0.5f).SetEase(Ease.OutBack)
            .SetDelay(0.3f);

            home.transform.DOLocalMove(new Vector3(-0.67f, 3.13f, -1f), 0.5f).SetEase(Ease.OutBounce)
            .SetDelay(0.5f);

            rate.transform.DOLocalMove(new Vector3(0.88f, 3.13f, -1f), 0.5f).SetEase(Ease.OutBack)
            .SetDelay(0.7f);

            eat_again.transform.DOLocalMove(new Vector3(2.4f, 3.13f, -1f), 0.5f).SetEase(Ease.OutBounce)
            .SetDelay(0.9f);

            count_eat = 31;
        }

        if (Input.GetMouseButtonDown(0))
        {
            Ray a = Camera.main.ScreenPointToRay(Input.mousePosition);

            position = new Vector3(a.origin.x, a.origin.y, 0);

            // Bites count only for taps with x between -3.01 and 2.46 and y between -2.82 and
            // 3.65. The ray origin gives the world position, as in the spawn methods.
            if(a.origin.x > -3.01f)
            {
                if (a.origin.x < 2.46f)
                {
                    if (a.origin.y > -2.82f)
                    {
                        if (a.origin.y < 3.65f)
                        {
                            if (eat_it == false)
                            {
                                // Each tap adds a mask under Masks, which Eat_Again1 clears.
                                GameObject theObject1 = (GameObject)Instantiate(mask, position, Quaternion.identity);
                                theObject1.transform.SetParent(GameObject.Find("Masks").transform);

                                // Checking isPlaying stops fast taps from restarting the eat
                                // sound.
                                if (GameObject.Find("Eat_S").GetComponent<AudioSource>().isPlaying == false)
                                {
                                    GameObject.Find("Eat_S").GetComponent<AudioSource>().Play();
                                }

                                count_eat++;
                            }
                        }
                    }
                }
            }
        }
    }
}
