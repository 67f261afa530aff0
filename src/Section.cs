using UnityEngine;

/// <summary>
/// Base screen section; subclasses override the lifecycle hooks they need.
/// </summary>
public class Section : FContainer {
	public SectionType sectionType;

	public Section(SectionType sectionType) {
		this.sectionType = sectionType;
	}

	public virtual void UpdateWithData(object sectionData) {
		// override me!
	}

	public virtual void Start() {
		// override me!
	}

	public virtual void PrepareToClose() {
		// override me
	}

	public virtual void Destroy() {
		// override me
	}
}
