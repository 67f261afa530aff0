// Stand-in for GoKit's EaseType: the easing curves the game uses.
public enum EaseType { Linear, QuadIn, QuadOut, BackIn, BackOut, ExpoIn, ExpoInOut }
