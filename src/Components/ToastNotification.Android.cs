/*
 * Meets the full-energy notification interface with a scheduling method that does nothing.
 */
using System;

namespace Last_Move.Components
{
    class ToastNotification : ToastNotificationsInterface
    {
        public void CreateScheduledToastNotificationForFullEnergy(DateTime time)
        {
        }
    }
}
