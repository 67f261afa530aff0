using UnityEngine;

/// <summary>
/// The root node: builds the managers, loads the saved data, shows the zoo and drives the
/// per-frame work (saving, the accountant, incidents, info checks, disco light and music).
/// </summary>
public class Core : FContainer
{
	public static Core instance;

	public static int dataVersion = 1;
	public static string versionString = "v1.0";

	public static CloudManager cloudManager;
	public static TierManager tierManager;
	public static PartyManager partyManager;
	public static AnimalPedia animalPedia;

	public static PlayerData playerData;
	public static ZooData zooData;
	public static StatsData statsData;
	public static SettingsData settingsData;
	public static DataManager globalDataManager;
	public static DataManager localDataManager;

	public static Accountant accountant;
	public static AudioManager audioManager;
	public static Paperboy paperboy;
	public static Gardener gardener;
	public static IncidentManager incidentManager;
	public static Tutor tutor;

	public static FContainer backgroundStage;
	public static SectionManager sectionManager;
	public static CardManager cardManager;
	public static EffectManager sectionEffectManager;
	public static ToastManager toastManager;
	public static PanelManager panelManager;
	public static PopupManager popupManager;
	public static PopupManager storePopupManager;
	public static EffectManager popupEffectManager;

	private InfoManager _infoManager = new InfoManager();
	private bool _isFirstFrame;

	public Core()
	{
		instance = this;

		cloudManager = new CloudManager();
		tierManager = new TierManager();
		partyManager = new PartyManager();
		animalPedia = new AnimalPedia();
		animalPedia.Setup();

		// The pedia must exist first: the saves name regions and animals by slug.
		globalDataManager = new DataManager("global", playerData = new PlayerData(), zooData = new ZooData(), statsData = new StatsData());
		globalDataManager.shouldSaveToCloud = true;
		localDataManager = new DataManager("local", settingsData = new SettingsData());
		globalDataManager.LoadDataFromFile();
		localDataManager.LoadDataFromFile();

		accountant = new Accountant();
		accountant.Init();
		audioManager = new AudioManager();
		paperboy = new Paperboy();
		gardener = new Gardener();
		incidentManager = new IncidentManager();
		tutor = new Tutor();

		// Made first: the bar's buttons burst their tap effects over it.
		popupEffectManager = new EffectManager();
		AddChild(backgroundStage = new FContainer());
		AddChild(sectionManager = new SectionManager());
		AddChild(cardManager = new CardManager());
		AddChild(sectionEffectManager = new EffectManager());
		AddChild(toastManager = new ToastManager());
		AddChild(new NavBar());
		AddChild(panelManager = new PanelManager());
		AddChild(popupManager = new PopupManager(true));
		AddChild(storePopupManager = new PopupManager(false));
		AddChild(popupEffectManager);

		StartFromData();
		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// Everything that follows the loaded data: the purchase flag, reviews, gardens, sound, the
	/// pens' modes and the zoo section.
	/// </summary>
	private void StartFromData()
	{
		StoreManager.SetZoopediaPurchased(playerData.zoopediaPurchased == 1);
		paperboy.Init();
		gardener.Init();
		audioManager.fxManager.isMuted = !settingsData.sfxOn;
		audioManager.musicManager.isMuted = !settingsData.musicOn;
		accountant.ForceAdvance(0);
		_isFirstFrame = true;
		sectionManager.ShowSection(SectionType.Zoo);
	}

	private void HandleUpdate()
	{
		globalDataManager.Update();
		localDataManager.Update();
		accountant.Update(_isFirstFrame);
		_isFirstFrame = false;
		incidentManager.Update();
		_infoManager.Update();
		partyManager.Update();
		audioManager.musicManager.Update();
	}

	public void SaveAllData()
	{
		globalDataManager.SaveDataToFile();
		localDataManager.SaveDataToFile();
	}

	public void HandleApplicationPause()
	{
		SaveAllData();
		accountant.ScheduleLocalNotifications();
	}

	public void HandleApplicationResume()
	{
		DZNotifier.ClearBadges();
		accountant.MarkNextUpdateAsReturning();
	}

	/// <summary>
	/// Rebuilds the game from the data now loaded, e.g. a cloud save.
	/// </summary>
	public static void Refresh()
	{
		incidentManager.Clear();
		accountant.MarkNextUpdateAsReturning();
		instance.StartFromData();
		cardManager.DoValidCheck();
	}

	/// <summary>
	/// Loads both data managers again from their files (defaults once deleted), then refreshes.
	/// </summary>
	public static void ReloadAndRefresh()
	{
		globalDataManager.LoadDataFromFile();
		localDataManager.LoadDataFromFile();
		Refresh();
	}

	public void CheckForGiftIfNeeded()
	{
		if (!PlayerPrefs.HasKey("giftID")) {
			DZGiftClient.instance.CheckForGift();
		}
	}

	public void CheckForNews()
	{
		DZNews.instance.CheckForNews();
	}
}
