/// <summary>
/// The bar's menu: options, store, high scores and achievements, and tips; a choice closes it.
/// </summary>
public class MainMenu : Panel
{
	public MainMenu() : base(PanelType.MainMenu)
	{
		Setup(Config.PANEL_WIDTH, 150);
		AddButton("OPTIONS", SimpleButtonColor.Orange, 0).SignalTap += (b) => Core.panelManager.ShowPanel(PanelType.Options);
		// The store is the free-offer panel with the packs' popup over it; toddler mode shuts it.
		SimpleButton store = AddButton("STORE", SimpleButtonColor.Cyan, 1);
		store.isEnabled = !Core.settingsData.toddlerModeOn;
		store.canTapWhileDisabled = true;
		store.SignalDisabledTap += (b) => DZUtils.ShowDisabledForToddler();
		store.SignalTap += (b) => {
			Core.panelManager.ShowPanel(PanelType.Store);
			DZUtils.ShowStore();
		};
		AddButton("HIGH SCORES", SimpleButtonColor.Green, 2).SignalTap += (b) => LeaderboardManager.HandleLeaderboardButton(LeaderboardManager.totalAnimalsLB);
		AddButton("TIPS", SimpleButtonColor.Purple, 3).SignalTap += (b) => Core.popupManager.ShowPopup(new TipsPopup());
	}

	private SimpleButton AddButton(string text, SimpleButtonColor color, int index)
	{
		SimpleButton button = new SimpleButton(text, 110, 28, color);
		button.effectManager = Core.popupEffectManager;
		button.y = -24 - 34 * index;
		contentContainer.AddChild(button);
		button.SignalTap += (b) => Core.panelManager.CloseOpenPanels();
		return button;
	}
}
