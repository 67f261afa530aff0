/// <summary>
/// Resource paths for the three music tracks, each under "Music/".
/// </summary>
public class DZSounds {
	
	public static string MUSIC_ZOO = "Music/HappyDay";
	public static string MUSIC_DISCO = "Music/DiscoTek30s";
	public static string MUSIC_RESCUE = "Music/Accoustic26";
	
}
