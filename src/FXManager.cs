using System.Collections.Generic;

/// <summary>
/// Plays the sound effects. Sound assets are missing, so each sound that would play is recorded in
/// played; nothing is recorded while muted.
/// </summary>
public class FXManager
{
	public bool isMuted;
	public List<string> played = new List<string>();

	public void Play(string soundName)
	{
		if (!isMuted) {
			played.Add(soundName);
		}
	}
}
