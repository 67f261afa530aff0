/// <summary>
/// Lists the aircraft kinds, and AircraftData turns each kind into fixed drawing offsets and a
/// sound choice (name, volume and pitch), all picked in its constructor from the kind. The slug and
/// title are stored unchanged. Balloon and Blimp use the "Balloon" sound, the three helicopter
/// kinds and DualRotor use "Heli", and Warper and Timeboni share the same "Warp" settings. A kind
/// that matches no case leaves xOffset and the sound volume and pitch at 0 and soundName null.
/// </summary>
public enum AircraftType {
	Balloon,
	Ultralight,
	SmallHeli,
	LargeHeli,
	DualRotor,
	Blimp,
	Warper,
	Timeboni
}

public class AircraftData {

	public string slug;
	public string title;
	public AircraftType type;

	public float xOffset;
	public float yOffset;

	public string soundName;
	public float soundVolume;
	public float soundPitch;
	
	public AircraftData(string slug, string title, AircraftType type) {
		this.slug = slug;
		this.title = title;
		this.type = type;
		
		this.yOffset = 0;
		
		switch (type) {
			case AircraftType.Balloon:
				this.xOffset = 0;
				this.soundName = "Balloon";
				this.soundVolume = 0.2f;
				this.soundPitch = 1f;
				break;
			case AircraftType.Ultralight:
				this.xOffset = 5;
				this.yOffset = 3;
				this.soundName = "Heli";
				this.soundVolume = 0.15f;
				this.soundPitch = 1.3f;
				break;
			case AircraftType.SmallHeli:
				this.xOffset = 5;
				this.yOffset = 1;
				this.soundName = "Heli";
				this.soundVolume = 0.22f;
				this.soundPitch = 1.2f;
				break;
			case AircraftType.LargeHeli:
				this.xOffset = 5;
				this.yOffset = 2;
				this.soundName = "Heli";
				this.soundVolume = 0.29f;
				this.soundPitch = 1.1f;
				break;
			case AircraftType.DualRotor:
				this.xOffset = 0;
				this.soundName = "Heli";
				this.soundVolume = 0.3f;
				this.soundPitch = 1.1f;
				break;
			case AircraftType.Blimp:
				this.xOffset = 2;
				this.yOffset = 5;
				this.soundName = "Balloon";
				this.soundVolume = 0.3f;
				this.soundPitch = 1f;
				break;
			case AircraftType.Warper:
				this.xOffset = 0;
				this.soundName = "Warp";
				this.soundVolume = 0.1f;
				this.soundPitch = 1.5f;
				break;
			case AircraftType.Timeboni:
				this.xOffset = 0;
				this.soundName = "Warp";
				this.soundVolume = 0.1f;
				this.soundPitch = 1.5f;
				break;
		}
	}
}
