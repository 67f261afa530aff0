/*
 * Builds a general alert with a title, a message and an Ok button, plus a Cancel button when
 * canCancel is true. Both buttons close the popup through its manager. Callers add their own
 * SignalTap handlers to attach follow-up actions, and tapping the backdrop triggers the same
 * handlers.
 */
using UnityEngine;


public class AlertPopup : Popup
{
	public DualLabel titleLabel;
	public DualLabel messageLabel;

	public SimpleButton okButton, cancelButton;

	public AlertPopup(string title, string message, float height, bool canCancel)
	{
		Setup(Config.POPUP_WIDTH, height);

		titleLabel = new DualLabel(DZFonts.MEDIUM_BOLD, title, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(titleLabel);
		titleLabel.y = height / 2 - 14;


		messageLabel = new DualLabel(DZFonts.MEDIUM, message, DZColors.POPUP_BROWN, DZColors.POPUP_BROWN_SHADOW);
		contentContainer.AddChild(messageLabel);
		messageLabel.y = 9;

		float buttonWidth = 62;
		float buttonHeight = 30;
		float buttonBottom = -height / 2 + 22;

		okButton = new SimpleButton("Ok!", buttonWidth, buttonHeight, SimpleButtonColor.Green);
		contentContainer.AddChild(okButton);
		okButton.effectManager = Core.popupEffectManager;
		okButton.y = buttonBottom;

		okButton.SignalTap += delegate(SimpleButton b) {

			// manager is assigned by PopupManager.ShowPopup, so this handler needs the alert to
			// have been shown through a manager.
			manager.CloseCurrentPopup();

		};



		// Without Cancel, Ok stays centred at x = 0; with it, the pair is spread with the same
		// spacing as the purchase popups.
		if(canCancel)
		{
			cancelButton = new SimpleButton("Cancel", buttonWidth, buttonHeight, SimpleButtonColor.Red);
			contentContainer.AddChild(cancelButton);
			cancelButton.effectManager = Core.popupEffectManager;
			cancelButton.y = buttonBottom;
			
			cancelButton.SignalTap += delegate(SimpleButton b) {

				
				manager.CloseCurrentPopup();
			};


			float margin = ((width - buttonWidth - buttonWidth)/6 + buttonWidth/2)-2;
			cancelButton.x = -margin;
			okButton.x = margin;

		}


	}

	public override void HandleBlockerTap()
	{
		// A tap on the backdrop prefers Cancel and falls back to Ok, so any follow-up a caller
		// attached, such as reopening an earlier popup, still runs.
		if (cancelButton != null)
		{
			if (cancelButton.SignalTap != null) { cancelButton.SignalTap(cancelButton); }
		}
		else if (okButton.SignalTap != null) { okButton.SignalTap(okButton); }
	}

	public override void Disable()
	{
		base.Disable();
		okButton.button.isTouchable = false;

		if (cancelButton != null)
		{
			cancelButton.button.isTouchable = false;
		}
	}
}
