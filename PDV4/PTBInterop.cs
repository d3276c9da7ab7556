using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Controls;

namespace PDV4
{
    /// <summary>
    /// Bridge to the host window. Each notification is queued, then the host window is sent
    /// WM_USER (PowerBuilder's pbm_custom01); the host reads the text with GetNextNotification
    /// while it handles the message, and its return value comes back to the caller (1 vetoes a
    /// SelectionChanging). With no host window set, nothing is queued and 0 is returned.
    /// </summary>
    public class PTBInterop
    {
        const int WM_USER = 0x0400;

        private IntPtr P_NotificationWnd = IntPtr.Zero;
        private Queue<string> P_Notifications = new Queue<string>();

        /// <summary>
        /// Controls that take the focus when the host tabs into this control; held as object[] so
        /// that the non-visual classes load where WPF is absent.
        /// </summary>
        public object[] P_TabStopCtrl;

        public void SetNotificationWnd(IntPtr hWnd)
        {
            P_NotificationWnd = hWnd;
        }

        public int PowerbuilderNotify(string sNotification)
        {
            if (P_NotificationWnd == IntPtr.Zero) return 0;

            lock (P_Notifications) P_Notifications.Enqueue(sNotification);
            return (int)SendMessage(P_NotificationWnd, WM_USER, IntPtr.Zero, IntPtr.Zero);
        }

        public string GetNextNotification()
        {
            lock (P_Notifications)
            {
                return P_Notifications.Count > 0 ? P_Notifications.Dequeue() : "";
            }
        }

        public void SetTabStopCtrl(Control[] ctrl)
        {
            P_TabStopCtrl = ctrl;
        }

        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
