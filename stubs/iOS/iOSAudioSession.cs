// Stand-in for the iOS audio-session plug-in, not the real one: there is no audio session here.
public static class iOSAudioSession
{
	public static void ForceGameMusicToPlay()
	{
	}
}
