/*
 * Forwards window-handle, notification-queue and tab-stop calls to the control's
 * InteropCommunication object. PowerbuilderNotify is the one call that can go elsewhere, to a
 * parent box.
 */
#pragma warning disable 1998, 1591
namespace PDV4
{
  using System;
  using System.Windows;
  using System.Windows.Automation;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;

  public partial class PTBUserControl: UserControl
  {
    public PTBInterop InteropCommunication { get; set; }
    public void SetNotificationWnd(IntPtr hWnd)
    {
      InteropCommunication.SetNotificationWnd(hWnd);
    }
    public int PowerbuilderNotify(string sNotification)
    {
      // A set P_ParentBox takes priority, so a nested control hands its message to the parent and
      // skips its own interop object here.
      if (this.P_ParentBox != null)
      {
        return this.P_ParentBox.PowerbuilderNotify(sNotification);
      }
      else
      {
        return InteropCommunication.PowerbuilderNotify(sNotification);
      }
    }
    public string GetNextNotification()
    {
      return InteropCommunication.GetNextNotification();
    }
    public void SetTabStopCtrl(Control[] ctrl)
    {
      InteropCommunication.SetTabStopCtrl(ctrl);
    }
  }
}
#pragma warning restore 1998, 1591
