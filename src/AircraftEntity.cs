/*
 * Builds a drawable aircraft with a ground shadow and places both in an entity area. The
 * constructor stacks the shadow and the aircraft in one container. Update moves that container to
 * the entity position and fades and shrinks the shadow as the aircraft rises. HandleAdded and
 * HandleRemoved attach and detach the container in the area's y-sorted layer. GoToMode forwards
 * mode changes to the aircraft.
 */
using UnityEngine;

public class AircraftEntity : Entity {
    
    public FContainer container;
    public Aircraft aircraft;
    public FContainer shadow;
    
    public AircraftEntity(AircraftData aircraftData, EntityArea entityArea, float startX, float startY) : base(entityArea, startX, startY) {
        container = new FContainer();
        aircraft = new Aircraft(aircraftData);
        shadow = aircraft.CreateShadow();
        // The shadow is added before the aircraft so the aircraft draws on top of it.
        container.AddChild(shadow);
        container.AddChild(aircraft);

        // Called once here so the container and shadow are placed correctly before the first
        // frame.
        Update();      
    }
    
	public override void HandleAdded() {
		base.HandleAdded();

        // The container goes into the area's y-sorted container so the aircraft is layered by its
        // y among other entities.
        entityArea.sortYContainer.AddChild(container);
	}
    
    public override void Update() {
        container.SetPosition(x, y);
        // Height is aircraft.y + inner.y + 2 and is clamped over 0..50. At height 15 the factor is
        // 0.7, so alpha becomes 0.8. From height 50 up, alpha stays at 0.1.
        float heightShadowAlpha = 1f - Mathf.Clamp01((aircraft.y + aircraft.inner.y + 2) / 50f);
        // This uses a shorter range of 0..30. At height 15 the factor is 0.5, so the scale is 0.7
        // + 0.125 = 0.825. At height 0 it is 0.95, and from 30 up it is 0.7.
        float heightShadowScale = 1f - Mathf.Clamp01((aircraft.y + aircraft.inner.y + 2) / 30f);
        shadow.alpha = heightShadowAlpha + 0.1f;
        shadow.scale = 0.7f + heightShadowScale * 0.25f;
        // Follows only the inner horizontal offset, so the shadow stays on the ground while the
        // aircraft moves vertically.
        shadow.x = aircraft.inner.x;
    }
    
    public override void HandleRemoved() {
        base.HandleRemoved();

        container.RemoveFromContainer();
    }

    public override void GoToMode(ZooMode zooMode, PenMode penMode, float duration) {
        // Returns early when both modes are unchanged, so repeated calls don't restart the
        // aircraft's transition.
        if (_zooMode == zooMode && _penMode == penMode) {
            return;
        }

        _penMode = penMode;
        _zooMode = zooMode;

        aircraft.GoToMode(zooMode, penMode, duration);
    }
    
}
