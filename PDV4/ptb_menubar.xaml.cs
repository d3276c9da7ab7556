/*
 * Builds a menu bar from keyed PDV_MenuItem wrappers. PDV_AddMenu registers a top-level item and
 * pushes its MyMenuItem into P_MenuItems. PDV_AddMenuItem and PDV_AddMenuItemSep look up a parent
 * by key path and let that parent attach children to its own MyMenuItem. PDV_ThemeInit reads theme
 * colours from the control's Resources using theme-prefixed keys, and three item brushes are also
 * reachable through the string-based PDV_GetProperty/PDV_SetProperty pair, with other names passed
 * to the base class. PDV_ShowHideUsefulSeparators walks the menu tree and shows only separators
 * that sit between visible items, and the control's height follows its content height plus the
 * background border's thickness and padding.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.ObjectModel;



namespace PDV4
{
    public partial class PDV_MenuBar : PTBUserControl
    {
        /// <summary>
        /// Layout and theme are set right after InitializeComponent. PDV_ThemeInit upper-cases
        /// P_Theme to build its resource keys, so this value leads to keys such as
        /// DEFAULT.Item.BorderColor.
        /// </summary>
        public PDV_MenuBar()
        {
            this.InitializeComponent();
			this.P_Layout = "STANDARD";
			this.P_Theme = "DEFAULT";

			// The dependency property below is registered with no default value. Without this
			// per-instance collection, P_MenuItems would be null and the Add call in PDV_AddMenu
			// would fail.
			P_MenuItems = new ObservableCollection<MyMenuItem>();
        }


        // -----------------------------------------	
        public ObservableCollection<MyMenuItem> P_MenuItems
        {
            get { return (ObservableCollection<MyMenuItem>)GetValue(P_MenuItemsProperty); }
            set { SetValue(P_MenuItemsProperty, value); }
        }
        /// <summary>
        /// Holds the top-level MyMenuItem objects; PDV_AddMenu appends to it and PDV_DeleteAllMenus
        /// clears it.
        /// </summary>
        public static readonly DependencyProperty P_MenuItemsProperty = DependencyProperty.Register("P_MenuItems", typeof(ObservableCollection<MyMenuItem>), typeof(PDV_MenuBar), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        
        // -----------------------------------------	
        public string T_FontFamily
        {
            get { return (string)GetValue(T_FontFamilyProperty); }
            set { SetValue(T_FontFamilyProperty, value); }
        }
        public static readonly DependencyProperty T_FontFamilyProperty = DependencyProperty.Register("T_FontFamily", typeof(string), typeof(PDV_MenuBar), new FrameworkPropertyMetadata("Tahoma"));


        // -----------------------------------------	
        public double T_FontSize
        {
            get { return (double)GetValue(T_FontSizeProperty); }
            set { SetValue(T_FontSizeProperty, value); }
        }
        public static readonly DependencyProperty T_FontSizeProperty = DependencyProperty.Register("T_FontSize", typeof(double), typeof(PDV_MenuBar), new FrameworkPropertyMetadata(11.0));


        // -----------------------------------------	
        public Brush T_MenuItemBackgroundIsOver
        {
            get { return (Brush)GetValue(T_MenuItemBackgroundIsOverProperty); }
            set
            {
                SetValue(T_MenuItemBackgroundIsOverProperty, value);
                // Besides the dependency property, the brush is also stored in the control's
                // Resources under MenuItemBackgroundIsOver. That copy is written only when this
                // setter runs, not when SetValue is called directly on the property.
                Resources["MenuItemBackgroundIsOver"] = value;
            }
        }
        public static readonly DependencyProperty T_MenuItemBackgroundIsOverProperty = DependencyProperty.RegisterAttached("T_MenuItemBackgroundIsOverColor", typeof(Brush), typeof(PDV_MenuBar), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));


        // -----------------------------------------	
        public Brush T_MenuItemBorderColorIsOver
        {
            get { return (Brush)GetValue(T_MenuItemBorderColorIsOverProperty); }
            set
            {
                SetValue(T_MenuItemBorderColorIsOverProperty, value);
                // Same pattern: the brush is mirrored into Resources under
                // MenuItemBorderColorIsOver only through this setter.
                Resources["MenuItemBorderColorIsOver"] = value;
            }
        }
        public static readonly DependencyProperty T_MenuItemBorderColorIsOverProperty = DependencyProperty.RegisterAttached("T_MenuItemBorderColorIsOverColor", typeof(Brush), typeof(PDV_MenuBar), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));


        // -----------------------------------------	
        public Brush T_MenuItemBorderColor
        {
            get { return (Brush)GetValue(T_MenuItemBorderColorProperty); }
            set
            {
                SetValue(T_MenuItemBorderColorProperty, value);
                // Same pattern: the brush is mirrored into Resources under MenuItemBorderColor
                // only through this setter.
                Resources["MenuItemBorderColor"] = value;
            }
        }
        public static readonly DependencyProperty T_MenuItemBorderColorProperty = DependencyProperty.RegisterAttached("T_MenuItemBorderColorColor", typeof(Brush), typeof(PDV_MenuBar), new FrameworkPropertyMetadata(PTBConverter.StringToBrush(null), FrameworkPropertyMetadataOptions.AffectsRender));


        // -----------------------------------------	
        public Brush T_TextColor
        {
            get { return (Brush)GetValue(T_TextColorProperty); }
            set { SetValue(T_TextColorProperty, value); }
        }
        public static readonly DependencyProperty T_TextColorProperty = DependencyProperty.Register("T_TextColor", typeof(Brush), typeof(PDV_MenuBar), new FrameworkPropertyMetadata(System.Windows.SystemColors.WindowTextBrush));

         

        
        // -----------------------------------------
        public override void PDV_ThemeInit()
        {
            // The base theme setup runs first, so the assignments below override any of the same
            // T_ properties it sets.
            base.PDV_ThemeInit();

            // The theme name is upper-cased, so "default" and "DEFAULT" read the same keys.
            string sTheme = this.P_Theme.ToUpper();
            
            // Each resource entry is cast to string, so an entry of another type throws an
            // invalid-cast exception. A missing key hands null to StringToBrush.
            this.T_MenuItemBackgroundIsOver = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BackgroundIsOver"]);
            this.T_MenuItemBorderColor = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BorderColor"]);
            this.T_MenuItemBorderColorIsOver = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BorderColorIsOver"]);

            
            // The tray background is reused for every state, so hovering, pressing, selecting or
            // disabling the bar does not change its background.
            this.T_Background = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".ToolbarTray.Background"]);
            this.T_BackgroundIsOver = this.T_Background;
            this.T_BackgroundIsPressed = this.T_Background;
            this.T_BackgroundIsSelected = this.T_Background;
            this.T_BackgroundIsDisabled = this.T_Background;

            // A border colour is given to every state, but all border thicknesses below are set to
            // zero.
            this.T_BorderColor = PTBConverter.StringToBrush("#FF0000");
            this.T_BorderColorIsOver = this.T_BorderColor;
            this.T_BorderColorIsPressed = this.T_BorderColor;
            this.T_BorderColorIsSelected = this.T_BorderColor;
            this.T_BorderColorIsDisabled = this.T_BorderColor;

            this.T_BorderThickness = new Thickness(0.0);
            this.T_BorderThicknessIsOver = new Thickness(0.0);
            this.T_BorderThicknessIsPressed = new Thickness(0.0);
            this.T_BorderThicknessIsSelected = new Thickness(0.0);
            this.T_BorderThicknessIsDisabled = new Thickness(0.0);
        }


        // -----------------------------------------
        public override string PDV_GetProperty(string sProperty)
        {
            // Names are compared in lower case, so "MenuItemBorderColor" and "menuitembordercolor"
            // match the same case. Unknown names fall through to the base class.
            switch (sProperty.ToLower())
            {
                case "menuitembackgroundisover":
                    return PTBConverter.BrushToString(this.T_MenuItemBackgroundIsOver);

                case "menuitembordercolor":
                    return PTBConverter.BrushToString(this.T_MenuItemBorderColor);

                case "menuitembordercolorisover":
                    return PTBConverter.BrushToString(this.T_MenuItemBorderColorIsOver);
            }

            return base.PDV_GetProperty(sProperty);
        }


        // -----------------------------------------
        public override void PDV_SetProperty(string sName, string sValue)
        {
            // Values are parsed by StringToBrush and assigned through the T_ setters, which also
            // refresh the matching Resources entries.
            switch (sName.ToLower())
            {
                case "menuitembackgroundisover":
                    this.T_MenuItemBackgroundIsOver = PTBConverter.StringToBrush(sValue);
                    return;

                case "menuitembordercolor":
                    this.T_MenuItemBorderColor = PTBConverter.StringToBrush(sValue);
                    return;

                case "menuitembordercolorisover":
                    this.T_MenuItemBorderColorIsOver = PTBConverter.StringToBrush(sValue);
                    return;
            }

            base.PDV_SetProperty(sName, sValue);
        }
        
       
        // -----------------------------------------
        public bool PDV_AddMenu(string key, string[] properties)
        {
            // When PDV_AddItem reports failure, nothing is added to P_MenuItems. On success, the
            // new item is fetched back by the same key and its MyMenuItem becomes a top-level
            // entry.
            if (this.PDV_AddItem<PDV_MenuItem>(key, properties) == false)
                return false;

            this.P_MenuItems.Add((this.PDV_GetItem(key) as PDV_MenuItem).P_MenuItem);

            return true;
        }


        /// <summary>
        /// The parent is found by key path and the work is delegated to it, so children land in the
        /// parent's MyMenuItem.Items rather than in P_MenuItems. A missing parent returns false,
        /// and the direct cast throws if the key names something other than a PDV_MenuItem.
        /// </summary>
        public bool PDV_AddMenuItem(string[] parentkey, string key, string[] properties)
        {
            PDV_MenuItem item = (PDV_MenuItem)this.PDV_GetItem(parentkey);
            if (item == null)
                return false;

            return item.PDV_AddMenuItem(key, properties);
        }
        
        
        public bool PDV_AddMenuItemSep(string[] parentkey)
        {
            PDV_MenuItem item = (PDV_MenuItem)this.PDV_GetItem(parentkey);
            if (item == null)
                return false;

            // Separators get generated keys. The loop stops at the first index for which the
            // parent holds no item; for example, with suffixes 0 and 1 already used, it picks 2.
            int i = 0;
            while (item.PDV_GetItem("__________SEP__________" + i.ToString()) != null)
                i++;

            return item.PDV_AddMenuItemSep("__________SEP__________" + i.ToString());
        }


        // -----------------------------------------
        public void PDV_DeleteAllMenus()
        {
            // Clears only the displayed top-level collection; this method makes no call to remove
            // the keyed items registered through PDV_AddItem.
            this.P_MenuItems.Clear();
        }


        // -----------------------------------------
        public void PDV_ShowHideUsefulSeparators()
        {
            // The walk starts from the Menu named xMenu found among this control's children.
            this.PDV_ShowHideUsefulSeparators(PTBTools.FindChild<Menu>(this, "xMenu"));
        }
        
        /// <summary>
        /// At each level, every separator is first hidden. The first separator after a visible
        /// MyMenuItem is remembered and shown once another visible MyMenuItem follows. For items [A
        /// visible, Sep, Sep, B visible, Sep], only the separator at index 1 is shown, while
        /// leading, doubled and trailing separators stay hidden. Items that are neither a Separator
        /// nor a MyMenuItem are skipped.
        /// </summary>
        public void PDV_ShowHideUsefulSeparators(ItemsControl parent)
        {
            // begin marks that a visible item has been seen and sep holds the pending separator
            // after it; -1 means none.
            int begin = -1;
            int sep = -1;
            for (int i = 0; i < parent.Items.Count; i++)
            {
                if (parent.Items[i] is Separator)
                {
                    (parent.Items[i] as Separator).Visibility = System.Windows.Visibility.Hidden;
                    if (begin != -1 && sep == -1)
                        sep = i;
                }

               
                if (parent.Items[i] is MyMenuItem)
                {
                    MyMenuItem oSubMenu = (parent.Items[i] as MyMenuItem);

                    // Each submenu's own separators are handled recursively; this does not change
                    // the submenu item's own visibility.
                    this.PDV_ShowHideUsefulSeparators(oSubMenu);

                    // Hidden or collapsed items do not count, so a separator next to them stays
                    // hidden. Resetting sep means later separators before the next visible item
                    // are left hidden.
                    if (oSubMenu.Visibility == Visibility.Visible)
                    {
                        begin = i;
                        if (sep != -1)
                            (parent.Items[sep] as Separator).Visibility = System.Windows.Visibility.Visible;

                        sep = -1;
                    }
                }
            }
        }


        // -----------------------------------------
        public override void Control_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            // Width-only changes return here and never reach the base handler.
            if (e.HeightChanged == false)
                return;

            // Without a Border named xBackgroundBorder, the height is left unchanged and the base
            // handler is not called.
            Border oBorder = PTBTools.FindChild<Border>(this, "xBackgroundBorder");
            if (oBorder == null)
                return;

            // For example, a new height of 22 with 1-pixel top and bottom borders and 2-pixel top
            // and bottom padding gives 22 + 1 + 2 + 2 + 1 = 28.
            this.Height = e.NewSize.Height + oBorder.BorderThickness.Top + oBorder.Padding.Top
                                            + oBorder.Padding.Bottom + oBorder.BorderThickness.Bottom;
            this.UpdateLayout();


            base.Control_SizeChanged(sender, e);
        }
    }
}
