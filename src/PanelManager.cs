/*
 * ShowPanel first clears any open panel through CloseOpenPanels, then builds the requested one and
 * tweens it 20 units up into place while it fades in. It adds a close button, and a share button
 * when the panel asks for one, to this manager rather than to the bar. CloseOpenPanels kills the
 * panel's tween, removes the panel and both buttons and sets _panel to null, which is what turns
 * isShowing false.
 */
using UnityEngine;

/// <summary>
/// Shows one panel at a time above the bottom bar, with a close button (and a share button when
/// the panel asks for one) in place of the bar's first buttons.
/// </summary>
public class PanelManager : FContainer
{
	private Panel _panel;
	private SimpleButton _closeButton;
	private SimpleButton _shareButton;

	public void ShowPanel(PanelType panelType)
	{
		CloseOpenPanels();
		switch(panelType)
		{
			case PanelType.MainMenu: _panel = new MainMenu(); break;
			case PanelType.Options: _panel = new OptionsPanel(); break;
			case PanelType.Store: _panel = new StorePanel(); break;
			case PanelType.Stats: _panel = new StatsPanel(); break;
			case PanelType.Minimap: _panel = new Minimap(); break;
			case PanelType.RegionSelect: _panel = new RegionSelectPanel(); break;
			case PanelType.PaperSelect: _panel = new PaperSelectPanel(); break;
			// The open panel is already closed by this point, so an unknown type leaves no panel
			// showing.
			default: return;
		}
		// The top sits the panel's height above the bar, capped at the screen's top edge.
		float top = Mathf.Min(Config.HALF_HEIGHT, -Config.HALF_HEIGHT + Config.NAVBAR_HEIGHT + _panel.height);
		_panel.y = top - 20;
		_panel.alpha = 0;
		AddChild(_panel);
		Go.to(_panel, 0.2f, new TweenConfig().y(top).alpha(1));

		_closeButton = NavBar.AddButton(this, "Close", SimpleButtonColor.Orange, 0);
		// This button belongs to this manager, so it is moved down onto the bar's row by hand.
		_closeButton.y = -Config.HALF_HEIGHT + Config.NAVBAR_HEIGHT / 2;
		_closeButton.SignalTap += (b) => CloseOpenPanels();
		if(_panel.shouldShowShare)
		{
			// The share handler captures this local, so it still reaches this panel after _panel
			// is replaced or cleared.
			Panel panel = _panel;
			_shareButton = NavBar.AddButton(this, "Share", SimpleButtonColor.Pink, 1);
			_shareButton.y = _closeButton.y;
			_shareButton.SignalTap += (b) => panel.DoShare();
		}
	}

	public bool isShowing { get { return _panel != null; } }

	public void CloseOpenPanels()
	{
		if(_panel == null) return;
		_panel.Disable();
		Go.killAllTweensWithTarget(_panel);
		_panel.RemoveFromContainer();
		_closeButton.RemoveFromContainer();
		if(_shareButton != null) _shareButton.RemoveFromContainer();
		_panel = null;
		_shareButton = null;
		FXPlayer.PanelSlideClosed();
	}
}
