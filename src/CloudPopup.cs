/// <summary>
/// Cloud save for a signed-in player: save now, load the best save of another device, delete all saves.
/// </summary>
public class CloudPopup : Popup
{
	private SimpleButton[] _buttons;

	public CloudPopup()
	{
		Setup(Config.POPUP_WIDTH, 170);
		Core.cloudManager.CheckAvailability();

		DualLabel titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, "Cloud Save", DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		titleLabel.y = height / 2 - 14;
		contentContainer.AddChild(titleLabel);

		// The handlers below index into this array, whose order runs top to bottom by y.
		_buttons = new SimpleButton[] {
			AddButton("Save Now", SimpleButtonColor.Green, 35),
			AddButton("Load Best Save", SimpleButtonColor.Cyan, 5),
			AddButton("Delete Cloud Saves", SimpleButtonColor.Red, -25),
			AddButton("Close", SimpleButtonColor.Orange, -60)
		};

		_buttons[0].SignalTap += (b) => {
			Core.globalDataManager.SaveDataToFile();
			Report("Saved!", "Your zoo is saved\nto the cloud.");
		};
		_buttons[1].SignalTap += (b) => {
			// A null result means no cloud save is further along than the current data, which the
			// message reports.
			CloudSave best = Core.cloudManager.LoadBestSave();
			if(best == null)
			{
				Report("No save found", "There is no cloud save\nfurther along than\nthis one.");
				return;
			}
			// Loads before reporting, because the report's text reads the chosen save's device
			// name and summary.
			best.Load();
			Report("Loaded!", "Loaded the save from\n" + best.deviceName + ":\n" + best.summary.animalsInZoo + " animals, " + best.summary.animalsFreed + " freed.");
		};
		_buttons[2].SignalTap += (b) => {
			Core.cloudManager.DeleteAllSaves();
			Report("Deleted", "All cloud saves\nare deleted.");
		};
		_buttons[3].SignalTap += (b) => manager.CloseCurrentPopup();
	}

	private SimpleButton AddButton(string text, SimpleButtonColor color, float y)
	{
		SimpleButton button = new SimpleButton(text, 110, 25, color, false);
		// Tap effects go to popupEffectManager, which Core adds last, above the popup layers.
		button.effectManager = Core.popupEffectManager;
		button.y = y;
		contentContainer.AddChild(button);
		return button;
	}

	private void Report(string title, string message)
	{
		// Closes this popup and shows the alert in its place, so after any action only the alert
		// remains.
		manager.CloseThenShowPopup(new AlertPopup(title, message, 120, false));
	}

	public override void Disable()
	{
		base.Disable();
		// Also turns off touch on each of the four buttons, so none of them reacts once the popup
		// is disabled.
		foreach(SimpleButton button in _buttons) button.button.isTouchable = false;
	}
}
