// Stand-in for Vungle's Android settings, not the real service: nothing to rotate.
public static class VungleAndroid
{
	public static void setAutoRotation(bool autoRotate)
	{
	}
}
