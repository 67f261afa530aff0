/*
 * Unity entry point for the app. On Start it stores itself as the static instance and initializes
 * the store and leaderboard services, plus Flurry and Vungle when enabled. It then sets the Go
 * tween defaults, sets up the Futile renderer, and loads atlases, fonts and config. Finally it
 * adds either the TestBed or the game's Core to the stage. Quit and pause events are forwarded to
 * Core.
 */
using UnityEngine;
using System;

public class DZMain : MonoBehaviour
{
	public static DZMain instance = null;

	void Start()
	{
		instance = this;

		StoreManager.Init();
		LeaderboardManager.Init();
		LeaderboardManager.AuthenticateSilent();


		if (Config.FLURRY_ENABLED)
		{
			FlurryPlugin.instance.StartSession("YOUR_FLURRY_API_KEY");
		}

		if (Config.VUNGLE_ENABLED)
		{
			Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID");
			VungleAndroid.setAutoRotation(true);
		}

		//construct Futile.
		Go.defaultEaseType = EaseType.Linear;
		Go.duplicatePropertyRule = DuplicatePropertyRuleType.RemoveRunningProperty;

		// An iPad sets the double-resolution flag passed to FutileParams.
		bool isIPad = SystemInfo.deviceModel.Contains("iPad");
		var useDoubleResolution = isIPad;

		FutileParams fp = new FutileParams(false, false, true, useDoubleResolution);
		fp.backgroundColor = RXUtils.GetColorFromHex(0x011020);

		fp.shouldLerpToNearestResolutionLevel = false;
		fp.resolutionLevelPickDimension = FResolutionLevelPickDimension.Shortest;
		fp.resolutionLevelPickMode = FResolutionLevelPickMode.Downwards;

		float directionalPixelWidth = Mathf.Min(Screen.width, Screen.height);
		// Builds one resolution level from the shorter screen side, with an asset scale of
		// floor(side / 160) and never less than 1: a 640-pixel side gives 4, and a 100-pixel side
		// gives 1.
		float baseAssetScale = Mathf.Max(1, Mathf.Floor(directionalPixelWidth / 160.0f));
		fp.AddResolutionLevel(directionalPixelWidth, baseAssetScale, 1f, string.Empty);

		fp.origin = new Vector2(0.5f, 0.5f);
		Futile.instance.Init(fp);

		FFacetType.Quad.maxEmptyAmount = 100;
		FFacetType.Quad.expansionAmount = 100;
		FFacetType.Quad.initialAmount = 100;

		//go ahead and make one of these beforehand, so that the updating is before the game.
		Futile.instance.gameObject.AddComponent<DZGiftClient>();
		Futile.instance.gameObject.AddComponent<DZNews>();
		Futile.instance.gameObject.AddComponent<Photographer>();

		FAtlas mainAtlas = Futile.atlasManager.LoadAtlas("Atlases/MainAtlas");
		// Point filtering keeps scaled pixel art sharp rather than blurred.
		mainAtlas.texture.filterMode = FilterMode.Point;

		FAtlas trophyAtlas = Futile.atlasManager.LoadAtlas("Atlases/TrophyAtlas");
		trophyAtlas.texture.filterMode = FilterMode.Point;


		DZFonts.Load();
		Config.Setup();

		if (TestBed.IS_ENABLED)
		{
			Futile.stage.AddChild(new TestBed());
		}
		else
		{
			Futile.stage.AddChild(new Core());

			//check for a gift
			Core.instance.CheckForGiftIfNeeded();

			//check for news
			Core.instance.CheckForNews();
		}


	}

	void OnApplicationQuit()
	{
		// Core.instance is checked because the TestBed path adds no Core here.
		if (Core.instance != null)
		{
			Core.instance.SaveAllData();
		}
	}

	void OnApplicationPause(bool isPaused)
	{
		// A pause goes to HandleApplicationPause and a resume to HandleApplicationResume; without
		// a Core nothing is forwarded.
		if (isPaused && Core.instance != null)
		{
			Core.instance.HandleApplicationPause();
		}
		else if (!isPaused && Core.instance != null)
		{
			Core.instance.HandleApplicationResume();
		}
	}
}
