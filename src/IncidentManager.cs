/*
 * Runs at most one random incident at a time. Update counts down in scaled time, and every 15
 * seconds without an active incident it checks the player's incident timer. Once that timer has
 * run out, it is reset to 4 to 13 in-game minutes and up to 20 random picks are tried. Each
 * incident type needs a minimum number of pens before it can start.
 */
using System;
using UnityEngine;

public class IncidentManager
{
	public float secondsUntilCheckIncident = 15;

	public Incident currentIncident;
	public RXStockpile<IncidentType> incidentStockpile;
	
	
	public IncidentManager()
	{
		incidentStockpile = new RXStockpile<IncidentType>();
		incidentStockpile.AddItem(IncidentType.SellAnimal, 50f);
		incidentStockpile.AddItem(IncidentType.MissingAnimal, 100f);
		incidentStockpile.AddItem(IncidentType.HappyEvent, 25f);

	}

	public void Update()
	{
		// Nothing counts down while no ZooSection exists.
		if (ZooSection.instance == null) {
			return;
		}
		secondsUntilCheckIncident -= (float)(Time.deltaTime * Config.ACCOUNTANT_TIME_MULTIPLIER);
		if (currentIncident == null && secondsUntilCheckIncident <= 0) {
			secondsUntilCheckIncident = 15;

			if (Core.playerData.incidentTimer.ticksLeft <= 0) {
				// The timer is reset before the tries, so if all 20 fail the next chance waits for
				// a whole new timer.
				ResetTimer();
				bool didStartIncident = false;
				int attempts = 0;

				while (!didStartIncident && attempts ++ < 20) {
					didStartIncident = StartIncident();
				}
			}
		}
	}

	private void ResetTimer()
	{
		// Example: a draw of 6.5 sets the timer to 6.5 × TICKS_IN_A_MINUTE ticks.
		Core.playerData.incidentTimer.ticksLeft = (long)(RXRandom.Range(4f, 13f)*Constants.TICKS_IN_A_MINUTE);
	}

	private bool StartIncident()
	{
		IncidentType type = incidentStockpile.GetRandomItem();
		
		int penCount = Core.zooData.penDatas.Count;
		
		currentIncident = null;
		
		// A type whose pen minimum is not met (more than 5, 15 or 10 pens) leaves currentIncident
		// null and counts as a failed pick.
		if (type == IncidentType.HappyEvent && penCount > 5) {
			currentIncident = new HappyEventIncident();
		} else if (type == IncidentType.SellAnimal && penCount > 15) {
			currentIncident = new SellAnimalIncident();
		} else if (type == IncidentType.MissingAnimal && penCount > 10) {
			currentIncident = new MissingAnimalIncident();
		}
		
		if (currentIncident != null) {
			bool didStart = currentIncident.Start();
			if (didStart) {
				return true;
			} else {
				// Cleared so Update does not treat an incident that never started as active.
				currentIncident = null;
			}
		}
		return false;
	}

	/// <summary>
	/// Reached through Incident.End; Clear does the same.
	/// </summary>
	public void EndCurrentIncident()
	{
		currentIncident = null;
		ResetTimer();
	}

	public void Clear()
	{
		currentIncident = null;
		ResetTimer();
	}
}
