// Stand-in for Futile's Futile component: sets up the stage, atlases and touches, and drives the frame listeners.
using System;
using System.Linq;
using UnityEngine;

public class Futile : MonoBehaviour
{
	public static Futile instance;
	public static FStage stage;
	public static FAtlasManager atlasManager;
	public static FScreen screen;
	public static FTouchManager touchManager;
	public static float displayScale;

	void Awake()
	{
		instance = this;
	}

	public void Init(FutileParams futileParams)
	{
		float length = Math.Min(Screen.width, Screen.height);
		// Takes the level whose maxLength is nearest the shorter screen side; the pick dimension,
		// pick mode and lerp settings of FutileParams are ignored here, unlike Futile.
		displayScale = futileParams.resolutionLevels.OrderBy(level => Math.Abs(level.maxLength - length)).First().displayScale;
		screen = new FScreen(displayScale);
		atlasManager = new FAtlasManager();
		touchManager = new FTouchManager();
		stage = new FStage();
	}

	void Update()
	{
		touchManager.Update();
		stage.RunListeners(0);
		stage.RunListeners(1);
	}

	void LateUpdate()
	{
		stage.RunListeners(2);
	}
}
