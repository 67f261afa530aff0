/*
 * Hosts one explore page at a time, starting with a scratch page for the given region, and exposes
 * itself through the static instance until destroyed.
 */
using UnityEngine;

public class ExploreSection : Section {
	
	public new static ExploreSection instance = null;
	public RegionData currentRegion;
	public bool isOnGameOver = false;

	protected ExplorePage _currentPage;

	public ExploreSection(object sectionData) : base(SectionType.Explore) {
		instance = this;

		UpdateWithData(sectionData);

		ShowPage(new ScratchPage(sectionData as RegionData));
		ListenForUpdate(HandleUpdate);

		Core.tutor.HandleExploreSectionStart();
	}
	
	void HandleUpdate() {
		
	}

	public void ShowPage(ExplorePage page) {
		isOnGameOver = false;
		float delay = 0.2f;
		// Replacing a page closes the old one and lengthens the show delay from 0.2 to 0.55
		// seconds, so the new page enters after the old one leaves.
		if(_currentPage != null) {
			_currentPage.Close();
			_currentPage = null;
			delay += 0.35f;
		}
		
		_currentPage = page;
		_currentPage.y = Config.HALF_HEIGHT - Config.SECTION_HEIGHT / 2;

		_currentPage.Show(delay);

		// currentRegion changes only for scratch pages; other pages keep the last region.
		if(_currentPage is ScratchPage) {
			currentRegion = (_currentPage as ScratchPage).region;
		}
		
		AddChild(_currentPage);
	}

	override public void Destroy() {
		instance = null;
		if(_currentPage != null) {
			_currentPage.Close();
			_currentPage = null;
		}
	}
}
