/*
 * Serves as the base for pages in the explore section, sized to the section; Show does nothing
 * until overridden, and Close removes the page from its parent.
 */
using UnityEngine;

public class ExplorePage : FContainer {

	public float width;
	public float height;

	public ExplorePage() {
		width = Config.WIDTH;
		height = Config.SECTION_HEIGHT;
	}

	virtual public void Show(float delay) {

	}

	virtual public void Close() {
		RemoveFromContainer();
	}
}
