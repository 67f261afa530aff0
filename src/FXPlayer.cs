/// <summary>
/// The game's sound cues, each a named sound played through Core.audioManager.fxManager (silent
/// while muted). A cue's delay is not waited for: the sound is only recorded.
/// </summary>
public class FXPlayer
{
	/// <summary>
	/// Every cue goes through here, and fxManager records the name, or nothing while muted.
	/// </summary>
	private static void Play(string soundName)
	{
		Core.audioManager.fxManager.Play(soundName);
	}

	/// <summary>
	/// Most cues record their own method's name as the sound, so renaming the string changes what
	/// gets recorded.
	/// </summary>
	public static void PopupOpen() { Play("PopupOpen"); }
	public static void PanelSlideClosed() { Play("PanelSlideClosed"); }
	public static void OpenHangar() { Play("OpenHangar"); }
	public static void BuyAircraft(AircraftData aircraft) { Play("BuyAircraft"); }
	/// <summary>
	/// Flights record the aircraft's own soundName rather than a fixed name.
	/// </summary>
	public static void FlyAircraftUp(AircraftData aircraft) { Play(aircraft.soundName); }
	/// <summary>
	/// Down records the same soundName as up.
	/// </summary>
	public static void FlyAircraftDown(AircraftData aircraft) { Play(aircraft.soundName); }
	public static void RescueStart(RegionData region, float delay) { Play("RescueStart"); }
	public static void RescueTileTap() { Play("RescueTileTap"); }
	public static void RescueRevealGrid() { Play("RescueRevealGrid"); }
	public static void OpenMoreAttempts(float delay) { Play("OpenMoreAttempts"); }
	public static void GotMoreAttempts() { Play("GotMoreAttempts"); }
	public static void RescueDone() { Play("RescueDone"); }
	public static void RescueGameOver(float delay) { Play("RescueGameOver"); }
	public static void RewardPopupOpen(float delay) { Play("RewardPopupOpen"); }
	public static void AddAnimalToZoo() { Play("AddAnimalToZoo"); }
	public static void DonateAnimalTap() { Play("DonateAnimalTap"); }
	public static void AnimalUpped() { Play("AnimalUpped"); }
	public static void AnimalLeveled() { Play("AnimalLeveled"); }
	/// <summary>
	/// The recorded name is "Tip_Collect_" followed by the coin type's name, so each coin type gets
	/// its own sound.
	/// </summary>
	public static void Tip_Collect(CoinType coinType) { Play("Tip_Collect_" + coinType.name); }
	public static void MissingAnimal_ExclamationMarkTick() { Play("MissingAnimal_ExclamationMarkTick"); }
	public static void MissingAnimal_OpenCard() { Play("MissingAnimal_OpenCard"); }
	public static void MissingAnimal_FoundSingle(AnimalData animal) { Play("MissingAnimal_FoundSingle"); }
	public static void MissingAnimal_FoundAll() { Play("MissingAnimal_FoundAll"); }
	public static void SellAnimal_Complete() { Play("SellAnimal_Complete"); }
	public static void MinimapPlotTap() { Play("MinimapPlotTap"); }
	public static void BusTap() { Play("BusTap"); }
	public static void BusCorrectTaps() { Play("BusCorrectTaps"); }
	public static void BusPassCar() { Play("BusPassCar"); }
	public static void ResetGame() { Play("ResetGame"); }
}
