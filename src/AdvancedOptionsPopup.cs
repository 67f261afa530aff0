/*
 * Builds a settings popup with three guarded actions: resetting all game data, restoring store
 * purchases and switching toddler mode. Reset and restore are greyed out while toddler mode is on,
 * and HandleUpdate re-checks this every update. Tapping one of them while greyed out shows the
 * toddler-mode notice instead. Reset only runs after two alerts, and the final delete button sits
 * outside the second alert's body. Each toddler-mode path ends in an alert whose Ok builds a fresh
 * AdvancedOptionsPopup, which is how the On/Off button shows the new state.
 */
using UnityEngine;


public class AdvancedOptionsPopup : Popup
{
	private SimpleButton _closeButton;
	private SimpleButton _resetButton;
	private SimpleButton _restoreButton;

	public AdvancedOptionsPopup()
	{
		// The height is fixed at 160, and each row is placed relative to the one above it: reset
		// sits 28 below the title, restore 28 below reset, and the toddler row 33 below restore.
		Setup(Config.POPUP_WIDTH, 160);

		DualLabel titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "Advanced Options", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		titleLabel.y = height/2 - 11;
		contentContainer.AddChild(titleLabel);
		

		_resetButton = new SimpleButton("Reset Game", 80, 25, SimpleButtonColor.Red, false);
		_resetButton.SetPosition(0, titleLabel.y - 28);
		// With canTapWhileDisabled set, a tap on the greyed-out button raises SignalDisabledTap,
		// which shows the toddler notice below, instead of doing nothing.
		_resetButton.canTapWhileDisabled = true;
		_resetButton.isEnabled = !Core.settingsData.toddlerModeOn;
		_resetButton.SignalTap += delegate(SimpleButton b) {

			AlertPopup resetPopup = new AlertPopup("Reset all data?", "Warning! This will reset\nall of the game's data.\nYour save game will\nbe deleted!", 160, true);
			// The first alert's Ok does not delete anything; it opens a second alert. In that
			// alert the Ok button is relabelled Cancel and only closes, so data is erased only
			// through the extra button.
			resetPopup.okButton.SignalTap += delegate(SimpleButton but) {

				AlertPopup delAlert = new AlertPopup("Are you sure?", "For real, this deletes\nEVERYTHING. Last chance.\nTap 'DELETE ALL DATA' in\nthe Top Left.", 160, false);

				SimpleButton delButton = new SimpleButton("DELETE ALL DATA", 96, 20, SimpleButtonColor.Red, false);
				// The button is left-aligned with the alert and lifted 10 above its top edge, at y
				// = height/2 + 10.
				delButton.SetPosition(-delAlert.width/2 + delButton.width/2, delAlert.height/2 + 10);
				delAlert.contentContainer.AddChild(delButton);

				delButton.SignalTap += delegate(SimpleButton delBut) {

					// Stored prefs are wiped first. Both data managers are cleared only when
					// Core.instance exists. Panels and the popup are then closed before the
					// reload, and settings are re-initialised last.
					FXPlayer.ResetGame();

					PlayerPrefs.DeleteAll();

					if(Core.instance != null)
					{
						Core.globalDataManager.Clear();
						Core.localDataManager.Clear();
					}

					Core.panelManager.CloseOpenPanels();
					Core.popupManager.CloseCurrentPopup();
					Core.ReloadAndRefresh();
					
					Core.settingsData.Init();
				};
				
				delAlert.okButton.mainLabel.text = "Cancel";

				Core.popupManager.ShowPopup(delAlert);
			};

			// Closes this options popup and shows the first warning in its place.
			Core.popupManager.CloseThenShowPopup(resetPopup);
		};

		_resetButton.SignalDisabledTap += delegate(SimpleButton b) {
			DZUtils.ShowDisabledForToddler();
		};

		contentContainer.AddChild(_resetButton);

		_restoreButton = new SimpleButton("Restore Purchases", 110, 25, SimpleButtonColor.Cyan, false);
		_restoreButton.SetPosition(0, _resetButton.y - 28);
		_restoreButton.canTapWhileDisabled = true;
		_restoreButton.isEnabled = !Core.settingsData.toddlerModeOn;
		_restoreButton.SignalTap += HandleRestore;
		_restoreButton.SignalDisabledTap += delegate(SimpleButton b) {
			DZUtils.ShowDisabledForToddler();
		};
		contentContainer.AddChild( _restoreButton );


		DualLabel toddlerLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "Toddler Mode is", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		toddlerLabel.SetAnchor(1, 0.5f);
		toddlerLabel.SetPosition(24, _restoreButton.y - 33);
		contentContainer.AddChild(toddlerLabel);


		// The label and colour are read once, at construction. The button is never updated
		// afterwards; HandleToddlerMode instead reopens a new options popup.
		string toddlerButtonText = Core.settingsData.toddlerModeOn ? "On" : "Off";
		SimpleButtonColor toddlerButtonColor = Core.settingsData.toddlerModeOn ? SimpleButtonColor.Green: SimpleButtonColor.Red;
		SimpleButton toddlerModeButton = new SimpleButton(toddlerButtonText, 30, 28, toddlerButtonColor, false);
		toddlerModeButton.SetPosition(42, toddlerLabel.y - 2);
		toddlerModeButton.SignalTap += HandleToddlerMode;
		contentContainer.AddChild(toddlerModeButton);
		

		_closeButton = new SimpleButton("Close", 62, 30, SimpleButtonColor.Orange, false);
		_closeButton.SetPosition(0, -height/2 + 22);
		_closeButton.SignalTap += delegate(SimpleButton b) {
			Core.popupManager.CloseCurrentPopup();
		};
		contentContainer.AddChild(_closeButton);

		// Keeps the reset and restore enabled states in step with toddler mode while the popup is
		// open.
		this.ListenForUpdate(HandleUpdate);
	}

	private void HandleUpdate()
	{
		_resetButton.isEnabled = !Core.settingsData.toddlerModeOn;
		_restoreButton.isEnabled = !Core.settingsData.toddlerModeOn;
	}

	private void HandleRestore(SimpleButton button)
	{
		// If store data is not available, an error alert replaces this popup and no restore is
		// attempted.
		if(StoreManager.StoreDataAvailable)
		{
			StoreManager.RestorePurchases();
		}
		else 
		{
			AlertPopup popup = new AlertPopup("Store Problem", "There was an error getting\nstore information. Check\nyour internet connection,\nyour device's settings, or\ntry again later.", 120, false);

			Core.popupManager.CloseThenShowPopup(popup);
		}
	}

	private void HandleToddlerMode(SimpleButton button)
	{
		// Turning toddler mode off needs an extra confirmation, while turning it on takes effect
		// straight away. Both paths end in an alert whose Ok reopens the options popup.
		if(Core.settingsData.toddlerModeOn)
		{
			// confirm

			string title = "Disable Toddler Mode?";
			string message = "Disabling Toddler Mode will\nallow access to the in-game\nstore, ads, and DiscoBux\nspending.\n\n" +
					"Tap the \'Confirm\' button\nin the Top Left.";
			float height = 160;

			AlertPopup popup = new AlertPopup(title, message, height, false);
			popup.okButton.mainLabel.text = "Cancel";
			
			// This button is relabelled Cancel, and here it reopens the options screen with
			// toddler mode unchanged.
			popup.okButton.SignalTap += delegate(SimpleButton b) {
				Core.popupManager.ShowPopup(new AdvancedOptionsPopup());
			};
			
			SimpleButton confirmButton = new SimpleButton("Confirm", 60, 20, SimpleButtonColor.Red);
			// With a 60-wide button, x = -width/2 + 30 puts its left edge on the alert's left
			// edge, and y = height/2 + 10 places it above the top.
			confirmButton.SetPosition(-popup.width/2 + 30, popup.height/2 + 10);
			confirmButton.SignalTap += delegate(SimpleButton b) {
				
				ToggleToddlerMode();
				
				string offTitle = "Toddler Mode Off";
				string offMessage = "Toddler Mode is now Off.\nAccess to the in-game store,\nads, and DiscoBux spending\nare now enabled.";
				float offHeight = 120;
				
				AlertPopup offPopup = new AlertPopup(offTitle, offMessage, offHeight, false);
				offPopup.okButton.SignalTap += delegate(SimpleButton b2) {
					Core.popupManager.ShowPopup(new AdvancedOptionsPopup());
				};
				
				Core.popupManager.CloseThenShowPopup(offPopup);
			};
			
			popup.AddChild(confirmButton);
			
			Core.popupManager.CloseThenShowPopup(popup);
		}
		else 
		{
			// toggle immediately
			
			ToggleToddlerMode();
			
			string title = "Toddler Mode On";
			string message = "Toddler Mode is now On.\nAccess to the in-game store,\nads, and DiscoBux spending\nare now disabled.";
			float height = 120;

			AlertPopup popup = new AlertPopup(title, message, height, false);
			popup.okButton.SignalTap += delegate(SimpleButton b) {
				Core.popupManager.ShowPopup(new AdvancedOptionsPopup());
			};
			
			Core.popupManager.CloseThenShowPopup(popup);
		}
	}

	private void ToggleToddlerMode()
	{
		Core.settingsData.toddlerModeOn = !Core.settingsData.toddlerModeOn;
	}

	/// <summary>
	/// A tap on the dimmed backdrop runs the same handlers as Close.
	/// </summary>
	public override void HandleBlockerTap()
	{
		if(_closeButton.SignalTap != null) { _closeButton.SignalTap(_closeButton); }
	}
}
