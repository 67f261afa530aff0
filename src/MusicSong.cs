/// <summary>
/// A piece of music by its asset path; each region has one for its rescue trips.
/// </summary>
public class MusicSong
{
	public static MusicSong Zoo = new MusicSong(DZSounds.MUSIC_ZOO);
	public static MusicSong Disco = new MusicSong(DZSounds.MUSIC_DISCO);
	public static MusicSong Store = new MusicSong("Music/Store");

	public string path;

	public MusicSong(string path)
	{
		this.path = path;
	}
}
