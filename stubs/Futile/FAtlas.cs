// Stand-in for Futile's FAtlas: a loaded atlas with a blank texture.
using UnityEngine;

public class FAtlas
{
	public Texture texture = new Texture();
}
