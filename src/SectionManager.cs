/*
 * Swaps the screen's one section: ShowSection records a pending type, data and delay, and
 * ShowNextSection runs at once when the delay is zero or less, or later from the per-frame
 * countdown. Another ShowSection call before the countdown ends replaces the pending request.
 */
using UnityEngine;

/// <summary>
/// The layer that holds the current section; a new one replaces it, after any delay given.
/// </summary>
public class SectionManager : FContainer
{
	public Section currentSection;

	private SectionType _nextType = SectionType.None;
	private object _nextData;
	private float _timeUntilNext;

	public SectionManager()
	{
		ListenForUpdate(HandleUpdate);
	}

	public void ShowSection(SectionType sectionType)
	{
		ShowSection(sectionType, null, 0f);
	}

	public void ShowSection(SectionType sectionType, object sectionData, float delay = 0f)
	{
		_nextType = sectionType;
		_nextData = sectionData;
		_timeUntilNext = delay;
		// A zero or negative delay swaps within this call, so the new section exists before
		// ShowSection returns.
		if (delay <= 0f) {
			ShowNextSection();
		}
	}

	private void HandleUpdate()
	{
		if (_nextType != SectionType.None) {
			_timeUntilNext -= Time.deltaTime;
			if (_timeUntilNext <= 0f) {
				ShowNextSection();
			}
		}
	}

	private void ShowNextSection()
	{
		SectionType sectionType = _nextType;
		// Resetting to None first stops HandleUpdate from triggering the swap again next frame.
		_nextType = SectionType.None;

		if (currentSection != null) {
			currentSection.PrepareToClose();
			currentSection.Destroy();
			currentSection.RemoveFromContainer();
		}

		if (sectionType == SectionType.Explore) {
			currentSection = new ExploreSection(_nextData);
		} else if (sectionType == SectionType.Bus) {
			currentSection = new BusGame();
		} else {
			currentSection = new ZooSection();
		}
		AddChild(currentSection);
		// The data goes to the new section only after it has been added.
		currentSection.UpdateWithData(_nextData);
		currentSection.Start();
	}
}
