/*
 * Builds and runs a WPF context menu from string commands. Items are added under a key path, set
 * up from "name=value" strings, coloured from theme strings held in the menu's resources, and
 * shown at the mouse, at a screen point or beside a control. Each item is found by walking its key
 * path one level at a time. Its full key is that path joined with "|". Before each showing,
 * separators are hidden unless they fall between visible items. Item clicks and mouse moves are
 * reported through PowerbuilderNotify as tagged strings, for items added with events on.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using System.Windows.Interop;

namespace PDV4
{
  public class PDV_ContextMenuManager : PDV_NonVisual
  {
    /// <summary>
    /// These attached properties are registered with ContextMenu as owner and are read and written
    /// only on P_ContextMenu, through the Brush wrappers below.
    /// </summary>
    public static readonly DependencyProperty T_MenuItemBackgroundIsOverProperty = DependencyProperty.RegisterAttached("T_MenuItemBackgroundIsOverColor", typeof(System.Windows.Media.Brush), typeof(System.Windows.Controls.ContextMenu), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));
    public static readonly DependencyProperty T_MenuItemBorderColorIsOverProperty = DependencyProperty.RegisterAttached("T_MenuItemBorderColorIsOverColor", typeof(System.Windows.Media.Brush), typeof(System.Windows.Controls.ContextMenu), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));
    public static readonly DependencyProperty T_MenuItemBorderColorProperty = DependencyProperty.RegisterAttached("T_MenuItemBorderColorColor", typeof(System.Windows.Media.Brush), typeof(System.Windows.Controls.ContextMenu), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));
    public static readonly DependencyProperty T_IconAreaBackgroundProperty = DependencyProperty.RegisterAttached("T_IconAreaBackground", typeof(System.Windows.Media.Brush), typeof(System.Windows.Controls.ContextMenu), new FrameworkPropertyMetadata(SystemColors.ControlBrush, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Holds all of the menu's state. PDV_Reset replaces it, so an earlier reference then points at
    /// a menu with none of the current items.
    /// </summary>
    public System.Windows.Controls.ContextMenu  P_ContextMenu { get; set; }
    public PDV_ContextMenuManager()
    {
      PDV_Reset();
    }

    /// <summary>
    /// Each setter writes the brush both to the attached property and to a resource entry on the
    /// menu under a fixed key, so resource lookups by that key see the same brush. Each getter
    /// reads only the attached property.
    /// </summary>
    public Brush T_MenuItemBackgroundIsOver
    {
      get
      {
        return (Brush)this.P_ContextMenu.GetValue(T_MenuItemBackgroundIsOverProperty);
      }
      set
      {
        this.P_ContextMenu.SetValue(T_MenuItemBackgroundIsOverProperty, value);
        this.P_ContextMenu.Resources["MenuItemBackgroundIsOver"] = value;
      }
    }
    public Brush T_MenuItemBorderColorIsOver
    {
      get
      {
        return (Brush)this.P_ContextMenu.GetValue(T_MenuItemBorderColorIsOverProperty);
      }
      set
      {
        this.P_ContextMenu.SetValue(T_MenuItemBorderColorIsOverProperty, value);
        this.P_ContextMenu.Resources["MenuItemBorderColorIsOver"] = value;
      }
    }
    public Brush T_MenuItemBorderColor
    {
      get
      {
        return (Brush)this.P_ContextMenu.GetValue(T_MenuItemBorderColorProperty);
      }
      set
      {
        this.P_ContextMenu.SetValue(T_MenuItemBorderColorProperty, value);
        this.P_ContextMenu.Resources["MenuItemBorderColor"] = value;
      }
    }
    public Brush T_IconAreaBackground
    {
      get
      {
        return (Brush)this.P_ContextMenu.GetValue(T_IconAreaBackgroundProperty);
      }
      set
      {
        this.P_ContextMenu.SetValue(T_IconAreaBackgroundProperty, value);
        this.P_ContextMenu.Resources["IconAreaBackground"] = value;
      }
    }

    /// <summary>
    /// Discards all items by building a new menu. The two dictionaries must be merged before
    /// PDV_SetTheme, because the theme strings it reads come from the menu's resources.
    /// </summary>
    public void PDV_Reset()
    {
      this.P_ContextMenu = new System.Windows.Controls.ContextMenu();
      this.P_ContextMenu.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/PDV4;Component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute) });
      this.P_ContextMenu.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("pack://application:,,,/PDV4;Component/Themes/TemplateContextMenuManager.xaml", UriKind.RelativeOrAbsolute) });
      this.P_ContextMenu.DataContext = this;
      PDV_SetTheme("DEFAULT");
    }
    /// <summary>
    /// Searches only the direct children of parent and returns the first MyMenuItem whose MyKey
    /// matches. Separators and other items are skipped, and null means no match.
    /// </summary>
    public MyMenuItem PDV_GetItem(System.Windows.Controls.ItemsControl parent, string key)
    {
      for (int f = 0; f < parent.Items.Count; f++)
      {
        if ((parent.Items[f] is MyMenuItem) && ((parent.Items[f] as MyMenuItem).MyKey == key))
        {
          return parent.Items[f] as MyMenuItem;
        }
      }
      return null;
    }
    /// <summary>
    /// Walks the path one level at a time. For example, {"File","Open"} finds "File" among the
    /// menu's items, then "Open" among File's items. An empty path or any missing step gives null.
    /// </summary>
    public MyMenuItem PDV_GetItem(System.Windows.Controls.ItemsControl parent, string[] key)
    {
      if (key.Length == 0)
      {
        return null;
      }
      for (int f = 0; f < key.Length; f++)
      {
        parent = PDV_GetItem(parent, key[f]);
        if (parent == null)
        {
          return null;
        }
      }
      return (parent as MyMenuItem);
    }
    /// <summary>
    /// A key already used among the same parent's children is refused with false. Keys are unique
    /// per level only, so "Open" may exist under both "File" and "Edit".
    /// </summary>
    private bool PDV_AddItem(System.Windows.Controls.ItemsControl parent, string parentkey, string key, string[] properties)
    {
      if (PDV_GetItem(parent, key) != null)
      {
        return false;
      }
      // Full key example: parentkey "" and key "File" give "File". Parentkey "File" and key "Open"
      // give "File|Open".
      System.Windows.Controls.MenuItem newItem = new MyMenuItem()
      {
        MyFullKey = ((parentkey == "") ? "" : (parentkey + "|")) + key,
        MyKey = key
      };
      // The header shows the placeholder "xxx" until a "text=" entry replaces it.
      newItem.Header = new MyTextBlock() { MyText = "xxx", };
      newItem.FontSize = 11;
      newItem.FontFamily = new FontFamily("Tahoma");
      newItem.SnapsToDevicePixels = true;
      bool bEvents = true;
      // Each entry is split at its first '=', so "text=a=b" sets the text to "a=b". Names are
      // case-insensitive. Entries without '=' or with an unknown name are ignored, and a later
      // entry for the same name overrides an earlier one.
      for (int i = 0; i < properties.Length; i++)
      {
        if (properties[i].IndexOf("=") >= 0)
        {
          string sPropertyName = properties[i].Substring(0, properties[i].IndexOf("="));
          string sPropertyValue = properties[i].Substring(properties[i].IndexOf("=") + 1);
          switch (sPropertyName.ToLower())
          {
            case "checked":
              newItem.IsChecked = PTBConverter.StringToBool(sPropertyValue);
              break;
            case "enabled":
              newItem.IsEnabled = PTBConverter.StringToBool(sPropertyValue);
              break;
            case "image":
              // An empty value clears the icon. Any other value becomes a 16 by 16 image.
              if ((sPropertyValue == "") || (sPropertyValue == null))
              {
                newItem.Icon = null;
              }
              else
              {
                newItem.Icon =
                  new MyImage()
                  {
                    MyPath = sPropertyValue,
                    Width = 16,
                    Height = 16
                  };
              }
              break;
            case "text":
              (newItem.Header as MyTextBlock).MyText = sPropertyValue;
              break;
            case "tooltip":
              // An empty tooltip value removes the tooltip instead of showing an empty one.
              if (sPropertyValue == "")
              {
                newItem.ToolTip = null;
              }
              else
              {
                newItem.ToolTip = new MyTextBlock() { MyText = sPropertyValue };
              }
              break;
            case "visible":
              newItem.Visibility = PTBConverter.StringToVisibility(sPropertyValue);
              break;
            // With "events=false", no handlers are attached, so the item sends no click or mouse
            // notifications.
            case "events":
              bEvents = PTBConverter.StringToBool(sPropertyValue);
              break;
          }
        }
      }
      if (bEvents)
      {
        newItem.Click += new RoutedEventHandler(Item_Click);
        newItem.MouseEnter += new MouseEventHandler(Item_MouseEnter);
        newItem.MouseLeave += new MouseEventHandler(Item_MouseLeave);
      }
      parent.Items.Add(newItem);
      return true;
    }
    private bool PDV_AddItemSep(System.Windows.Controls.ItemsControl parent)
    {
      parent.Items.Add(new Separator());
      return true;
    }
    public bool PDV_AddItem(string key, string[] properties)
    {
      return PDV_AddItem(P_ContextMenu, "", key, properties);
    }
    public bool PDV_AddItemSep()
    {
      return PDV_AddItemSep(P_ContextMenu);
    }
    /// <summary>
    /// The parent's full key is rebuilt by joining the path. For example, {"File","Recent"} with
    /// key "A" gives "File|Recent|A". An empty or unknown path returns false, so top-level items
    /// need the overload without a path.
    /// </summary>
    public bool PDV_AddItem(string[] parentkey, string key, string[] properties)
    {
      MyMenuItem parent = PDV_GetItem(P_ContextMenu, parentkey);
      if (parent == null)
      {
        return false;
      }
      return PDV_AddItem(parent, string.Join("|", parentkey), key, properties);
    }
    /// <summary>
    /// Separators are not checked for duplicates. Adding one to an existing parent always succeeds.
    /// </summary>
    public bool PDV_AddItemSep(string[] parentkey)
    {
      MyMenuItem parent = PDV_GetItem(P_ContextMenu, parentkey);
      if (parent == null)
      {
        return false;
      }
      return PDV_AddItemSep(parent);
    }

    /// <summary>
    /// The theme name is uppercased, so "default" reads keys such as "DEFAULT.Item.BorderColor". A
    /// missing key gives null to StringToBrush. A resource under that key that is not a string
    /// makes the cast throw.
    /// </summary>
    public void PDV_SetTheme(string sTheme)
    {
      sTheme=sTheme.ToUpper();
      T_MenuItemBackgroundIsOver = PTBConverter.StringToBrush((string)this.P_ContextMenu.Resources[sTheme + ".Item.BackgroundIsOver"]);
      T_MenuItemBorderColor = PTBConverter.StringToBrush((string)this.P_ContextMenu.Resources[sTheme + ".Item.BorderColor"]);
      T_MenuItemBorderColorIsOver = PTBConverter.StringToBrush((string)this.P_ContextMenu.Resources[sTheme + ".Item.BorderColorIsOver"]);
      T_IconAreaBackground = PTBConverter.StringToBrush((string)this.P_ContextMenu.Resources[sTheme + ".ToolbarTray.Background"]);
      // UpdateLayout runs after the theme is applied.
      this.P_ContextMenu.UpdateLayout();
    }
    public string PDV_GetFlowDirection()
    {
      return PTBConverter.FlowDirectionToString(this.P_ContextMenu.FlowDirection);
    }
    /// <summary>
    /// UpdateLayout runs after the flow direction is set.
    /// </summary>
    public void PDV_SetFlowDirection(string sFlowDirection)
    {
      this.P_ContextMenu.FlowDirection = PTBConverter.StringToFlowDirection(sFlowDirection);
      this.P_ContextMenu.UpdateLayout();
    }
    /// <summary>
    /// First hides every separator, then shows one only when a visible item comes before it and
    /// another visible item comes after it. Only the first separator in a run is kept, and leading
    /// and trailing separators stay hidden. For example, [A, sep1, sep2, B hidden, C] shows sep1
    /// only. Each submenu is processed first, whether it is visible or not.
    /// </summary>
    public void PDV_ShowHideUsefulSeparators(ItemsControl parent)
    {
      int itemIndex = -1;
      int separatorItemIndex = -1;
      for (int i = 0; i < parent.Items.Count; i++)
      {
        if (parent.Items[i] is Separator)
        {
          (parent.Items[i] as Separator).Visibility = System.Windows.Visibility.Collapsed;
          // A separator is remembered only if a visible item was seen earlier and no separator is
          // already pending since that item.
          if ((itemIndex != -1) && (separatorItemIndex == -1))
          {
            separatorItemIndex = i;
          }
        }
        if (parent.Items[i] is MyMenuItem)
        {
          MyMenuItem oMenuItem = parent.Items[i] as MyMenuItem;
          PDV_ShowHideUsefulSeparators(oMenuItem);
          if (oMenuItem.Visibility == System.Windows.Visibility.Visible)
          {
            itemIndex = i;
            if (separatorItemIndex != -1)
            {
              (parent.Items[separatorItemIndex] as Separator).Visibility = System.Windows.Visibility.Visible;
            }
            // Clearing the pending index means the next separator run must be preceded by this
            // item.
            separatorItemIndex = -1;
          }
        }
      }
    }
    /// <summary>
    /// Separators are recomputed on every showing, so visibility changes made since the last
    /// showing take effect.
    /// </summary>
    public void PDV_Show()
    {
      PDV_ShowHideUsefulSeparators(P_ContextMenu);
      this.P_ContextMenu.Placement = PlacementMode.MousePoint;
      this.P_ContextMenu.IsOpen = true;
    }
    /// <summary>
    /// The menu is placed with its top-left corner at (x, y).
    /// </summary>
    public void PDV_Show(int x, int y)
    {
      PDV_ShowHideUsefulSeparators(P_ContextMenu);
      this.P_ContextMenu.Placement = PlacementMode.AbsolutePoint;
      this.P_ContextMenu.HorizontalOffset = x;
      this.P_ContextMenu.VerticalOffset = y;
      this.P_ContextMenu.IsOpen = true;
    }
    /// <summary>
    /// Shows the menu below the control (mode 0) or to its right (mode 1). Any other mode computes
    /// the bounds but opens nothing. With opened set, the menu overlaps the control by 2 units, and
    /// the template rectangles "xOpenedBorder" or "xOpenedBorderR" are sized along the shared edge.
    /// </summary>
    public void PDV_Show(FrameworkElement ctrl, int mode, bool opened) // Mode : 0=Bottom, 1=Right
    {
      ctrl.SnapsToDevicePixels = true;
      // Converts screen pixels to device-independent units so the bounds match the units of the
      // placement offsets. The control must be in a visual tree that is shown, because FromVisual
      // returns null otherwise.
      Matrix fromDevice = PresentationSource.FromVisual(ctrl).CompositionTarget.TransformFromDevice;
      Point topleft_loc = fromDevice.Transform(ctrl.PointToScreen(new Point(0, 0)));
      Point botright_loc = fromDevice.Transform(ctrl.PointToScreen(new Point(ctrl.ActualWidth, ctrl.ActualHeight)));
      Point pos;
      System.Windows.Shapes.Rectangle recB;
      System.Windows.Shapes.Rectangle recR;
      // Min and max are taken because, in a right-to-left layout, the control's local origin can
      // map to its right edge on screen.
      int ctrl_minX = (int)Math.Min(topleft_loc.X, botright_loc.X);
      int ctrl_maxX = (int)Math.Max(topleft_loc.X, botright_loc.X);
      int ctrl_minY = (int)Math.Min(topleft_loc.Y, botright_loc.Y);
      int ctrl_maxY = (int)Math.Max(topleft_loc.Y, botright_loc.Y);
      switch (mode)
      {
        case 0: // bottom
          // The menu is opened first so the popup is laid out. Its actual position and size can
          // then be checked below.
          PDV_Show(ctrl_minX, ctrl_maxY - (opened ? 2 : 0));

          recB = PTBTools.FindChild<System.Windows.Shapes.Rectangle>(this.P_ContextMenu, "xOpenedBorder");
          recR = PTBTools.FindChild<System.Windows.Shapes.Rectangle>(this.P_ContextMenu, "xOpenedBorderR");
          if (opened)
          {
            // The bottom strip spans the control less 2 units (a control 100 wide gives 98), and
            // the right strip is collapsed to height 0.
            recB.Width = ctrl.ActualWidth - 2;
            recR.Height = 0;
            recB.HorizontalAlignment = HorizontalAlignment.Left;
          }
          // Reads where the popup actually landed, rounded to compare with the integer target. A
          // mismatch means it was moved from the requested point, so it is realigned to the
          // control.
          pos = fromDevice.Transform(this.P_ContextMenu.PointToScreen(new Point(0, 0)));
          pos = new Point(Math.Round(pos.X), Math.Round(pos.Y));
          if ((int)pos.X != ctrl_minX)
          {
            if (opened)
            {
              recB.HorizontalAlignment = HorizontalAlignment.Right;
            }
            // The menu's right edge is aligned with the control's right edge plus 5. For example,
            // ctrl_maxX 500 and a menu 200 wide give an offset of 305.
            this.P_ContextMenu.HorizontalOffset = ctrl_maxX - this.P_ContextMenu.ActualWidth + 5;
          }
          if ((int)pos.Y != ctrl_maxY - (opened ? 2 : 0))
          {
            if (opened)
            {
              recB.Width = 0;
            }
            // If the menu could not open below, it is placed above the control and the bottom
            // strip is hidden.
            this.P_ContextMenu.VerticalOffset = ctrl_minY - this.P_ContextMenu.ActualHeight;
          }
          break;
        case 1: // right
          // Mirrors the bottom case: the menu opens at the control's right edge, top-aligned.
          PDV_Show(ctrl_maxX - (opened ? 2 : 0), ctrl_minY);

          recB = PTBTools.FindChild<System.Windows.Shapes.Rectangle>(this.P_ContextMenu, "xOpenedBorder");
          recR = PTBTools.FindChild<System.Windows.Shapes.Rectangle>(this.P_ContextMenu, "xOpenedBorderR");
          if (opened)
          {
            recB.Width = 0;
            recR.Height = ctrl.ActualHeight - 2;
            recR.VerticalAlignment = VerticalAlignment.Top;
          }
          pos = fromDevice.Transform(this.P_ContextMenu.PointToScreen(new Point(0, 0)));
          pos = new Point(Math.Round(pos.X), Math.Round(pos.Y));
          Point pmax = this.P_ContextMenu.PointToScreen(new Point(this.P_ContextMenu.ActualWidth, this.P_ContextMenu.ActualHeight));
          if ((int)pos.Y != ctrl_minY)
          {
            if (opened)
            {
              recR.VerticalAlignment = VerticalAlignment.Bottom;
            }
            // If the top edge moved, the menu's bottom is aligned to the control's bottom plus 5,
            // and the strip is anchored to the bottom.
            this.P_ContextMenu.VerticalOffset = ctrl_maxY - this.P_ContextMenu.ActualHeight + 5;
          }
          if ((int)pos.X != ctrl_maxX - (opened ? 2 : 0))
          {
            if (opened)
            {
              recR.Height = 0;
            }
            // If the menu could not open to the right, it is placed left of the control and the
            // right strip is hidden.
            this.P_ContextMenu.HorizontalOffset = ctrl_minX - this.P_ContextMenu.ActualWidth;
          }
          break;
      }
    }
    /// <summary>
    /// Returns "" for an unknown path, an unknown property name, or content that is not the
    /// expected type. "events" is not readable, because it is used only when an item is created.
    /// </summary>
    public string PDV_GetItemProperty(string[] key, string property)
    {
      MyMenuItem oItem = PDV_GetItem(P_ContextMenu, key);
      if (oItem == null)
      {
        return "";
      }
      switch (property.ToLower())
      {
        case "checked":
          return PTBConverter.BoolToString(oItem.IsChecked);
        case "enabled":
          return PTBConverter.BoolToString(oItem.IsEnabled);
        case "image":
          if (!(oItem.Icon is MyImage))
          {
            return "";
          }
          return (oItem.Icon as MyImage).MyPath;
        case "text":
          if (!(oItem.Header is MyTextBlock))
          {
            return "";
          }
          return (oItem.Header as MyTextBlock).MyText;
        case "tooltip":
          if (!(oItem.ToolTip is MyTextBlock))
          {
            return "";
          }
          return (oItem.ToolTip as MyTextBlock).MyText;
        case "visible":
          return PTBConverter.VisibilityToString(oItem.Visibility);
      }
      return "";
    }
    /// <summary>
    /// Uses the same property names and parsing as item creation, without "events", so handlers
    /// stay as they were attached when the item was added. An unknown path or property name is
    /// silently ignored.
    /// </summary>
    public void PDV_SetItemProperty(string[] key, string property, string value)
    {
      MyMenuItem oItem = PDV_GetItem(P_ContextMenu, key);
      if (oItem == null)
      {
        return;
      }
      switch (property.ToLower())
      {
        case "checked":
          oItem.IsChecked = PTBConverter.StringToBool(value);
          break;
        case "enabled":
          oItem.IsEnabled = PTBConverter.StringToBool(value);
          break;
        case "image":
          if ((value == "") || (value == null))
          {
            oItem.Icon = null;
          }
          else
          {
            oItem.Icon =
              new MyImage()
              {
                MyPath = value,
                Width = 16,
                Height = 16
              };
          }
          break;
        case "text":
          (oItem.Header as MyTextBlock).MyText = value;
          break;
        case "tooltip":
          if (value == "")
          {
            oItem.ToolTip = null;
          }
          else
          {
            oItem.ToolTip = new MyTextBlock() { MyText = value };
          }
          break;
        case "visible":
          oItem.Visibility = PTBConverter.StringToVisibility(value);
          break;
      }
    }

    /// <summary>
    /// Marking the event handled stops it from bubbling to parent menu items, which would otherwise
    /// report the click again. The message looks like
    /// "&lt;Event&gt;ItemClicked&lt;/Event&gt;&lt;FullKey&gt;File|Open&lt;/FullKey&gt;&lt;Key&gt;Open&lt;/Key&gt;".
    /// </summary>
    private void Item_Click(object sender, RoutedEventArgs e)
    {
      e.Handled = true;

      MyMenuItem oMenuItem = sender as MyMenuItem;
      this.PowerbuilderNotify("<Event>ItemClicked</Event>" +
                                "<FullKey>" + oMenuItem.MyFullKey + "</FullKey>" +
                                "<Key>" + oMenuItem.MyKey + "</Key>");
    }
    /// <summary>
    /// Sends the same message form as a click, tagged ItemMouseLeave.
    /// </summary>
    private void Item_MouseLeave(object sender, MouseEventArgs e)
    {
      e.Handled = true;

      MyMenuItem oMenuItem = sender as MyMenuItem;
      this.PowerbuilderNotify("<Event>ItemMouseLeave</Event>" +
                                "<FullKey>" + oMenuItem.MyFullKey + "</FullKey>" +
                                "<Key>" + oMenuItem.MyKey + "</Key>");
    }
    /// <summary>
    /// Sends the same message form as a click, tagged ItemMouseEnter.
    /// </summary>
    private void Item_MouseEnter(object sender, MouseEventArgs e)
    {
      e.Handled = true;

      MyMenuItem oMenuItem = sender as MyMenuItem;
      this.PowerbuilderNotify("<Event>ItemMouseEnter</Event>" +
                                "<FullKey>" + oMenuItem.MyFullKey + "</FullKey>" +
                                "<Key>" + oMenuItem.MyKey + "</Key>");
    }
    /// <summary>
    /// Sends the same message form as a click, tagged ItemRClicked.
    /// </summary>
    private void Item_RClick(object sender, MouseButtonEventArgs e)
    {
      e.Handled = true;

      MyMenuItem oMenuItem = sender as MyMenuItem;
      this.PowerbuilderNotify("<Event>ItemRClicked</Event>" +
                                "<FullKey>" + oMenuItem.MyFullKey + "</FullKey>" +
                                "<Key>" + oMenuItem.MyKey + "</Key>");
    }

  }
}
