/// <summary>
/// Holds the sound-effect and music managers; Core sets their mute flags from the settings.
/// </summary>
public class AudioManager
{
	public FXManager fxManager = new FXManager();
	public MusicManager musicManager = new MusicManager();
}
