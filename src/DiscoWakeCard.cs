using System;

/// <summary>
/// Offers an hour of disco for bux, which wakes every pen; it applies while any pen sleeps and
/// toddler mode is off.
/// </summary>
public class DiscoWakeCard : Card
{
	public DiscoWakeCard() : base("disco", "WAKE ALL WITH A DISCO!", SimpleButtonColor.Purple)
	{
	}

	protected override bool HandleTap()
	{
		int cost = (int)Config.BUX_COST_PER_HOUR;
		AlertPopup popup = new AlertPopup("Disco Party!", "Wake up every animal\nwith a one hour disco\nfor " + cost + DZFonts.MULTIPLY_X_CHAR + DZFonts.BUX_CHAR + "?", 110, true);
		popup.needsBuxLabel = true;
		popup.okButton.SignalTap += (b) => {
			if (Core.playerData.bux < cost) {
				DZUtils.ShowNeedsBux();
			} else {
				Core.accountant.ModifyBux(-cost, "DiscoWake");
				Core.accountant.StartDisco(TimeSpan.TicksPerHour);
			}
		};
		Core.popupManager.ShowPopup(popup);
		return false;
	}

	public override bool IsValid()
	{
		return !Core.settingsData.toddlerModeOn && Core.accountant.GetSleepingAnimalCount() > 0;
	}
}
