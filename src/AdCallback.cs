/*
 * Handles ad events: Awake stores the strings "goAdvertise" and "goAdInterstitial" in the
 * base-class fields _strBanner and _strInterstitial. The four static load and failed-to-load
 * handlers have empty bodies. Each overridden VI and VB open, closing, closed and left-application
 * handler only writes its own name to the Unity log.
 */
using UnityEngine;
using System;

//广告


public class AdCallback : AdCallbackBase
{


	/// <summary>
	/// Awake runs before this component's Start, so both fields hold their strings before the first
	/// frame.
	/// </summary>
	void Awake ()
	{
		_strBanner = "goAdvertise";
		_strInterstitial = "goAdInterstitial";
	}

	/// <summary>
	/// Subscribing any of these four static handlers has no effect, since their bodies are empty.
	/// </summary>
	public static void AdBLoaded (object sender, EventArgs args)
	{
	}

	public static void AdBFailedToLoad (object sender, EventArgs args)
	{
	}

	public static void AdILoaded (object sender, EventArgs args)
	{
	}

	public static void AdIFailedToLoad (object sender, EventArgs args)
	{
	}
	
	protected override void VIAdOpened (object sender, EventArgs args)
	{
		Debug.Log ("VIAdOpened");
	}

	protected override void VIAdClosing (object sender, EventArgs args)
	{
		Debug.Log ("VIAdClosing");
	}

	protected override void VIAdClosed (object sender, EventArgs args)
	{
		Debug.Log ("VIAdClosed");
	}


	protected override void VIAdLeftApplications (object sender, EventArgs args)
	{
		Debug.Log ("VIAdLeftApplications");
	}

	protected override void VBAdOpened (object sender, EventArgs args)
	{
		Debug.Log ("VBAdOpened");
	}

	protected override void VBAdClosing (object sender, EventArgs args)
	{
		Debug.Log ("VBAdClosing");
	}

	protected override void VBAdClosed (object sender, EventArgs args)
	{//友盟原生广告关闭回调
		Debug.Log ("VBAdClosed");
	}

	protected override void VBAdLeftApplications (object sender, EventArgs args)
	{
		Debug.Log ("VBAdLeftApplications");
	}
}
