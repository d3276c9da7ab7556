/*
 * Wraps one MyMenuItem in a keyed PDV_MenuItem so menus can be built and driven by string keys and
 * string property names. The constructor creates the item with a placeholder text header and a
 * default font, and subscribes to its click, mouse enter/leave and right-button-up events.
 * P_Image, P_Shortcut and P_Text push their values straight onto the item. PDV_GetProperty and
 * PDV_SetProperty translate names such as checked, enabled, tooltip and visible into the wrapped
 * item's state. PDV_AddMenuItem and PDV_AddMenuItemSep register children by key and append their
 * visuals to this item's Items, which builds the submenu tree.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;


namespace PDV4
{
	public class PDV_MenuItem : PTBUserControl
	{
		public PDV_MenuItem() : base()
		{
            this.P_IgnoreIncorrectLayout = true;
            this.P_MenuItem = new MyMenuItem();
            // The header must stay a MyTextBlock, because the P_Text setter casts Header to
            // MyTextBlock before writing the text. "xxx" shows until P_Text is set.
            this.P_MenuItem.Header = new MyTextBlock { MyText = "xxx" };
            this.P_MenuItem.FontSize = 11.0;
            this.P_MenuItem.FontFamily = new FontFamily("Tahoma");
            this.P_MenuItem.Click += new RoutedEventHandler(Item_Click);
            this.P_MenuItem.MouseEnter += new MouseEventHandler(Item_MouseEnter);
            this.P_MenuItem.MouseLeave += new MouseEventHandler(Item_MouseLeave);
            this.P_MenuItem.MouseRightButtonUp += new MouseButtonEventHandler(Item_RButtonUp);
		}

	    
        // Propriétés supplémentaires----------------------------------------
        public MyMenuItem P_MenuItem { get; set; }
        

        // -----------------------------------------     
        public string P_Image
        {
            get { return (string)GetValue(P_ImageProperty); }
            set
            {
                SetValue(P_ImageProperty, value);
                // Null or an empty string removes the icon. Any other value becomes the path of a
                // new 16 by 16 MyImage, replacing the previous icon.
                if (value == "" | value == null)
                    this.P_MenuItem.Icon = null;
                else
                    this.P_MenuItem.Icon = new MyImage { MyPath = value, Width = 16.0, Height = 16.0 };
                    
            }
        }
        public static readonly DependencyProperty P_ImageProperty = DependencyProperty.Register("P_Image", typeof(string), typeof(PDV_MenuItem), new FrameworkPropertyMetadata((string)null));


        // -----------------------------------------
        public string P_Shortcut
        {
            get { return (string)GetValue(P_ShortcutProperty); }
            set
            {
                SetValue(P_ShortcutProperty, value);
                // The shortcut string is copied to the item's InputGestureText.
                this.P_MenuItem.InputGestureText = value;
            }
        }
        public static readonly DependencyProperty P_ShortcutProperty = DependencyProperty.Register("P_Shortcut", typeof(string), typeof(PDV_MenuItem), new FrameworkPropertyMetadata((string)null));


        // -----------------------------------------
        public string P_Text
        {
            get { return (string)GetValue(P_TextProperty); }
            set
            {
                SetValue(P_TextProperty, value);
                (this.P_MenuItem.Header as MyTextBlock).MyText = value;
            }
        }
        public static readonly DependencyProperty P_TextProperty = DependencyProperty.Register("P_Text", typeof(string), typeof(PDV_MenuItem), new FrameworkPropertyMetadata((string)null));






        // Propriétés héritées---------------------------------
        public override string PDV_GetProperty(string sProperty)
        {
            // When P_MenuItem is null, checked and enabled answer "true", visible answers "false"
            // and tooltip answers "". Otherwise the values are read from the wrapped item and
            // converted to strings.
            switch (sProperty.ToLower())
            {
                case "checked":
                    if (this.P_MenuItem != null)
                        return PTBConverter.BoolToString(this.P_MenuItem.IsChecked);
                    else
                        return "true";

                case "enabled":
                    if (this.P_MenuItem != null)
                        return PTBConverter.BoolToString(this.P_MenuItem.IsEnabled);
                    else
                        return "true";

                case "image":
                    return this.P_Image;

                case "shortcut":
                    return this.P_Shortcut;

                case "text":
                    return this.P_Text;

                case "tooltip":
                    if (this.P_MenuItem != null)
                    {
                        // The tooltip is read back as the MyTextBlock that PDV_SetProperty
                        // creates, and its text is returned.
                        if (this.P_MenuItem.ToolTip != null)
                            return (this.P_MenuItem.ToolTip as MyTextBlock).MyText;
                        else
                            return "";
                    }
                    return "";

                case "visible":
                    if (this.P_MenuItem != null)
                        return PTBConverter.VisibilityToString(this.P_MenuItem.Visibility);
                    else
                        return "false";
            }

            return base.PDV_GetProperty(sProperty);
        }
        

        // -------------------------------------------------------
        public override void PDV_SetProperty(string sName, string sValue)
        {
            // checked, enabled, tooltip and visible update the wrapped item and also pass the
            // value on to the base class. image, shortcut and text only set the local properties
            // and return without calling the base class.
            switch (sName.ToLower())
            {
                case "checked":
                    if (this.P_MenuItem != null)
                        this.P_MenuItem.IsChecked = PTBConverter.StringToBool(sValue);
                    base.PDV_SetProperty(sName, sValue);
                    return;

                case "enabled":
                    if (this.P_MenuItem != null)
                        this.P_MenuItem.IsEnabled = PTBConverter.StringToBool(sValue);
                    base.PDV_SetProperty(sName, sValue);
                    return;

                case "image":
                    this.P_Image = sValue;
                    return;

                case "shortcut":
                    this.P_Shortcut = sValue;
                    return;

                case "text":
                    this.P_Text = sValue;
                    return;

                case "tooltip":
                    if (this.P_MenuItem != null)
                    {
                        // Only an exact empty string removes the tooltip. Any other value, null
                        // included, becomes the text of a new MyTextBlock.
                        if (sValue == "")
                            this.P_MenuItem.ToolTip = null;
                        else
                            this.P_MenuItem.ToolTip = new MyTextBlock { MyText = sValue };
                        
                    }
                    base.PDV_SetProperty(sName, sValue);
                    return;

                case "visible":
                    if (this.P_MenuItem != null)
                        this.P_MenuItem.Visibility = PTBConverter.StringToVisibility(sValue);
                    base.PDV_SetProperty(sName, sValue);
                    return;
            }

            base.PDV_SetProperty(sName, sValue);
        }
        

        
        // -----------------------------------------
        public bool PDV_AddMenuItem(string key, string[] properties)
        {
            // The child is registered under key through PDV_AddItem. Only on success is its
            // MyMenuItem appended to this item's Items, nesting it as a submenu entry.
            if (this.PDV_AddItem<PDV_MenuItem>(key, properties) == false)
                return false;

            this.P_MenuItem.Items.Add((this.PDV_GetItem(key) as PDV_MenuItem).P_MenuItem);

            return true;
        }
        

        public bool PDV_AddMenuItemSep(string key)
        {
            // Separators take no properties, so an empty array is passed. The bare Separator is
            // what gets appended to Items, which is how PDV_ShowHideUsefulSeparators later finds
            // it by type.
            if (this.PDV_AddItem<PDV_MenuItemSep>(key, new string[] { }) == false)
                return false;

            this.P_MenuItem.Items.Add((this.PDV_GetItem(key) as PDV_MenuItemSep).P_MenuItemSep);

            return true;
        }
	}
}
