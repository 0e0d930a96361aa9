// Plain stand-ins for the asset-store parts and the ad service that src/ calls: iTween (RotateBy
// spins through the DOTween replacement), the 2D Toolkit button tk2dButton, the 2dxFX shader
// effects _2dxFX_Wave and _2dxFX_Jelly (their floats only; nothing is drawn), and AdsController,
// which prints the ad it would show.
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class iTween
{
	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Turns the object by "z" degrees at "speed" degrees a second.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		float z = Convert.ToSingle(args["z"]), speed = Convert.ToSingle(args["speed"]);
		Vector3 r = target.transform.eulerAngles;
		target.transform.DORotate(new Vector3(r.x, r.y, r.z + z), Math.Abs(z) / speed, RotateMode.FastBeyond360);
	}
}

public class tk2dButton : MonoBehaviour
{
}

public class _2dxFX_Wave : MonoBehaviour
{
	public float AutoPlaySpeedY;
}

public class _2dxFX_Jelly : MonoBehaviour
{
	public float Speed;
}

public class AdsController
{
	public static readonly AdsController Instance = new AdsController();

	public void ShowInterstitialAd()
	{
		Console.WriteLine("ad: interstitial");
	}

	public void ShowRewardedVideAd()
	{
		Console.WriteLine("ad: rewarded video");
	}
}
