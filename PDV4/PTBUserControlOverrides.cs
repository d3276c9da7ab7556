/*
 * The constructor gives each new control its default state and wires a KeyDown handler that
 * reports Tab and Shift+Tab presses as notifications.
 */
#pragma warning disable 1998, 1591
namespace PDV4
{
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Windows;
  using System.Windows.Automation;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;

  public partial class PTBUserControl: UserControl
  {
    public PTBUserControl()
    {
      // Created first so the notification methods have an interop object to use when no parent box
      // is set.
      InteropCommunication = new PTBInterop();
      this.P_ParentBox = null;
      this.P_Key = "";
      this.P_Enabled = true;
      this.P_Visibility = System.Windows.Visibility.Visible;
      this.ToolTip = null;
      this.P_Items = new ObservableCollection<PTBUserControl>();
      this.P_LastSelected = new List<string>();
      this.P_IgnoreIncorrectLayout = false;
      // With the control as its own DataContext, bindings on it resolve against this control's
      // properties.
      this.DataContext = this;
      this.KeyDown += new KeyEventHandler(PTBUserControl_KeyDown);
    }
    private void PTBUserControl_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Tab)
      {
        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
        {
          this.PowerbuilderNotify("<Event>Shift+Tab</Event>");
          return;
        }
      }
      if (e.Key == Key.Tab && !Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
      {
        this.PowerbuilderNotify("<Event>Tab</Event>");
        return;
      }
    }

  }
}
#pragma warning restore 1998, 1591
