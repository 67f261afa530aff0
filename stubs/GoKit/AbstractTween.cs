// Stand-in for GoKit's AbstractTween: what a completion handler receives.
public abstract class AbstractTween
{
	public object target;
	public bool isDone;
}
