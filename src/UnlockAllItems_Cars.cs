/*
 * Shows or hides the unlock-all offer from the state of the garage's cars. When the panel reports
 * a purchase, it marks every car unlocked and posts the refresh notifications. SetGarage has to
 * run first, because FreshState reads garage.cars.
 */
using UnityEngine;

/// <summary>
/// Offer to unlock every car of the garage at once; it hides when all are unlocked.
/// </summary>
public class UnlockAllItems_Cars : MonoBehaviour
{
    public Garage garage;
    public UnlockTypePanel unlockPanel;

    public void SetGarage(Garage garage)
    {
        this.garage = garage;
        FreshState();
    }

    public virtual bool AllUnlocked()
    {
        return garage.cars.TrueForAll(car => car.isunlock);
    }

    public void FreshState()
    {
        bool allUnlocked = AllUnlocked();
        if (unlockPanel != null)
        {
            // The callback is set on each refresh, so the panel reports success to the
            // UnlockSuccess that a subclass may override.
            unlockPanel.SetUnlockSuccessCallback(UnlockSuccess);
            unlockPanel.SetAvailable(!allUnlocked);
        }
        UnlockTypePanel.ToggleOjectActive(gameObject, !allUnlocked);
    }

    protected virtual void UnlockSuccess()
    {
        for (int i = 0; i < garage.cars.Count; i++)
        {
            garage.cars[i].isunlock = true;
        }
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
        NotificationCenter.DefaultCenter.PostNotification(this, "PurchaseRewardEvent");
        NotificationCenter.DefaultCenter.PostNotification(this, "VehicleUnlockFreshSelectGroup");
        NotificationCenter.DefaultCenter.PostNotification(this, "InitLevels");
        // After every car is unlocked, this refresh hides the offer.
        FreshState();
    }
}
