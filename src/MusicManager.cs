/// <summary>
/// Picks the music for what is on screen: the store's while a store popup wants it, the region's
/// during its rescue, the disco's during a disco, else the zoo's. Sound assets are missing, so the
/// song that would play is only recorded in currentSong (null while muted).
/// </summary>
public class MusicManager
{
	public bool isMuted;
	public MusicSong currentSong;

	public void Update()
	{
		MusicSong song = isMuted ? null : PickSong();
		if (song != currentSong) {
			currentSong = song;
			DZDebug.Log("music: " + (song == null ? "off" : song.path));
		}
	}

	private MusicSong PickSong()
	{
		Popup popup = Core.storePopupManager.currentPopup;
		if (popup != null && popup.shouldPlayStoreMusic) {
			return MusicSong.Store;
		}
		if (ExploreSection.instance != null && ExploreSection.instance.currentRegion != null) {
			return ExploreSection.instance.currentRegion.song;
		}
		return Core.accountant.IsDisco() ? MusicSong.Disco : MusicSong.Zoo;
	}
}
