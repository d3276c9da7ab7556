/*
 * Turns WPF click, mouse and size events into short tagged notification strings passed to
 * PowerbuilderNotify. Control_ handlers describe the control as a whole, while Item_ handlers add
 * PDV_GetFullKey() and P_Key so the receiver can tell which item fired.
 */
#pragma warning disable 1998, 1591
namespace PDV4
{
  using System;
  using System.Windows;
  using System.Windows.Automation;
  using System.Windows.Controls;
  using System.Windows.Controls.Primitives;
  using System.Windows.Input;


  public partial class PTBUserControl: UserControl
  {
    /// <summary>
    /// Raised by Control_Click just before the Clicked notification is sent.
    /// </summary>
    public event EventHandler PDV_Click;

    public virtual void Control_Click(object sender, RoutedEventArgs e)
    {
      // Null when no handler is attached, and the check prevents a NullReferenceException.
      if (PDV_Click != null)
      {
        PDV_Click(this, new EventArgs());
      }
      this.PowerbuilderNotify("<Event>Clicked</Event>");
    }
    public virtual void Control_MouseEnter(object sender, MouseEventArgs e)
    {
      this.PowerbuilderNotify("<Event>MouseEnter</Event>");
    }
    public virtual void Control_MouseLeave(object sender, MouseEventArgs e)
    {
      this.PowerbuilderNotify("<Event>MouseLeave</Event>");
    }
    public virtual void Control_RButtonUp(object sender, MouseButtonEventArgs e)
    {
      this.PowerbuilderNotify("<Event>RClicked</Event>");
    }
    public virtual void Control_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Reads this control's size, not the sender's, and rounds up to whole units, so an
      // ActualWidth of 120.2 is sent as <Width>121</Width>.
      this.PowerbuilderNotify(string.Format("<Event>SizeChanged</Event><Width>{0}</Width><Height>{1}</Height>",
        ((int)Math.Ceiling(this.ActualWidth)).ToString(), ((int)Math.Ceiling(this.ActualHeight)).ToString()));
    }
    public virtual void Item_Click(object sender, RoutedEventArgs e)
    {
      // Only an item with no child items reports ItemClicked, and an item with entries in P_Items
      // sends nothing on click.
      if (this.P_Items.Count == 0)
      {
        this.PowerbuilderNotify(string.Format("<Event>ItemClicked</Event><FullKey>{0}</FullKey><Key>{1}</Key>",
        this.PDV_GetFullKey(), this.P_Key));
      }
    }
    public virtual void Item_MouseEnter(object sender, MouseEventArgs e)
    {
      this.PowerbuilderNotify(string.Format("<Event>ItemMouseEnter</Event><FullKey>{0}</FullKey><Key>{1}</Key>",
        this.PDV_GetFullKey(), this.P_Key));
    }
    public virtual void Item_MouseLeave(object sender, MouseEventArgs e)
    {
      this.PowerbuilderNotify(string.Format("<Event>ItemMouseLeave</Event><FullKey>{0}</FullKey><Key>{1}</Key>",
        this.PDV_GetFullKey(), this.P_Key));
    }
    public virtual void Item_RButtonUp(object sender, MouseButtonEventArgs e)
    {
      this.PowerbuilderNotify(string.Format("<Event>ItemRClicked</Event><FullKey>{0}</FullKey><Key>{1}</Key>",
        this.PDV_GetFullKey(), this.P_Key));
    }


  }
}
#pragma warning restore 1998, 1591
