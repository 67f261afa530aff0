/// <summary>
/// Layer contract: an update given a depth, then a post-update step.
/// </summary>
public interface FRenderableLayerInterface
{
	void Update(int depth);
	void PostUpdate();
}
