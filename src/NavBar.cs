using System;

/// <summary>
/// The bottom bar: MENU and MAP at the left (the panel manager's close and share buttons take
/// their places while a panel is open), DISCO with the time left while a disco runs; the popup
/// manager's coin and bux counters sit at its right.
/// </summary>
public class NavBar : FContainer
{
	private SimpleButton _menuButton;
	private SimpleButton _mapButton;
	private SimpleButton _discoButton;

	public NavBar()
	{
		y = -Config.HALF_HEIGHT + Config.NAVBAR_HEIGHT / 2;
		FSprite bg = new FSprite("UI/NavBarBG");
		bg.width = Config.WIDTH;
		bg.height = Config.NAVBAR_HEIGHT;
		AddChild(bg);

		_menuButton = AddButton(this, "MENU", SimpleButtonColor.Orange, 0);
		_menuButton.SignalTap += (b) => Core.panelManager.ShowPanel(PanelType.MainMenu);
		_mapButton = AddButton(this, "MAP", SimpleButtonColor.Cyan, 1);
		_mapButton.SignalTap += (b) => Core.panelManager.ShowPanel(PanelType.Minimap);
		_discoButton = AddButton(this, "DISCO", SimpleButtonColor.Purple, 2);
		_discoButton.AddSubLabel(new DualLabel(DZFonts.TINY, string.Empty), 4, -5);
		_discoButton.SignalTap += (b) => Core.popupManager.ShowPopup(new RushDiscoPopup());
		ListenForUpdate(HandleUpdate);
	}

	/// <summary>
	/// A button in the given slot of the bar's row, counted from the left.
	/// </summary>
	public static SimpleButton AddButton(FContainer holder, string text, SimpleButtonColor color, int slot)
	{
		SimpleButton button = new SimpleButton(text, 40, Config.NAVBAR_HEIGHT - 2, color, true, DZFonts.SMALL_BOLD);
		button.effectManager = Core.popupEffectManager;
		button.x = -Config.HALF_WIDTH + 22 + 42 * slot;
		holder.AddChild(button);
		return button;
	}

	private void HandleUpdate()
	{
		// The bus game takes every touch, so the menu is not offered over it.
		_menuButton.isVisible = !Core.panelManager.isShowing && !(Core.sectionManager.currentSection is BusGame);
		// The map lists the zoo's lots, so it is offered only while the zoo is shown.
		_mapButton.isVisible = _menuButton.isVisible && ZooSection.instance != null;
		_discoButton.isVisible = Core.accountant.IsDisco();
		_discoButton.subLabel.text = TimeSpan.FromTicks(Core.playerData.discoTimer.ticksLeft).ToString(@"h\:mm\:ss");
	}
}
