/*
 * Makes a container visibly trail its real position. After each update it eases the drawn position
 * toward the position that was set, and in late update it restores that set position. The two
 * handlers share targetLocalPos, so code running after late update reads and writes the undelayed
 * position.
 */
using UnityEngine;

public class LaggyContainer : FContainer
{
    /// <summary>
    /// Fraction of the remaining gap covered per after-update; with 0.25, a gap of 100 shrinks to
    /// 75, then 56.25.
    /// </summary>
    public float easeRatio;

    bool _isGlobal;
    bool isFirstTime = true;

    Vector2 targetLocalPos = new Vector2(0.0f, 0.0f);
    Vector2 delayedLocalPos = new Vector2(0.0f, 0.0f);
    Vector2 delayedGlobalPos = new Vector2(0.0f, 0.0f);

    public LaggyContainer(float easeRatio, bool isGlobal)
    {
        this.easeRatio = easeRatio;
        _isGlobal = isGlobal;

        ListenForAfterUpdate(HandleAfterUpdate);
        ListenForLateUpdate(HandleLateUpdate);
    }

    private void HandleAfterUpdate()
    {
        // The first pass seeds both positions from the current one, so the container does not ease
        // in from the origin.
        if (isFirstTime)
        {
            targetLocalPos = this.GetPosition();
            delayedLocalPos = this.GetPosition();

            if (_isGlobal)
            {
                delayedGlobalPos = container.LocalToGlobal(delayedLocalPos);
            }

            isFirstTime = false;
        }
        else
        {
            targetLocalPos = this.GetPosition();

            if (_isGlobal)
            {
                // Global mode eases in the space that container maps to, so movement of container
                // itself also lags; the result is converted back to local.
                Vector2 targetGlobalPos = container.LocalToGlobal(targetLocalPos);

                delayedGlobalPos = delayedGlobalPos + ((targetGlobalPos - delayedGlobalPos) * easeRatio);
                delayedLocalPos = container.GlobalToLocal(delayedGlobalPos);
            }
            else
            {
                delayedLocalPos = delayedLocalPos + ((targetLocalPos - delayedLocalPos) * easeRatio);
            }

            this.SetPosition(delayedLocalPos);
        }
    }

    private void HandleLateUpdate()
    {
        // Puts back the set position, so the eased value does not feed into the next frame's
        // target.
        this.SetPosition(targetLocalPos);
    }
}
