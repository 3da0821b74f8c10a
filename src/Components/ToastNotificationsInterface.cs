/*
 * Declares a hook that schedules a toast notification for the full-energy time.
 */
using System;
namespace Last_Move.Components
{
    public interface ToastNotificationsInterface
    {
        void CreateScheduledToastNotificationForFullEnergy(DateTime time);
    }
}
