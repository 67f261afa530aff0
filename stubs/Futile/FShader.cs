// Stand-in for Futile's FShader: blend modes, kept only as tags.
public class FShader
{
	public static readonly FShader Additive = new FShader();
}
