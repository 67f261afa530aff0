/*
 * Base for random zoo events: Start reports whether the event began, and End hands control back to
 * IncidentManager.
 */
using UnityEngine;

public class Incident
{
	public Incident()
	{
		
	}

	public virtual bool Start()
	{
		return false;
	}
	
	public virtual void End()
	{
		Core.incidentManager.EndCurrentIncident();
	}
}
