/*
 * Hosts a fixed set of 20 toolbar bars (PDV_ToolbarBar children keyed "0" to "19") and lets a host
 * fill them by bar index with buttons, separators and per-button context menus. The bars are
 * created hidden, and a bar becomes visible when the first button or separator is added to it.
 * Properties ending in 2 are stored on the box and copied into every bar's matching property
 * ending in 1. PDV_ThemeInit reads brush strings from Resources under keys built from the theme
 * name. Host commands arrive through PDV_SetProperty, PDV_GetProperty and the add/count/lookup
 * methods, and clicks and band moves go back as tagged strings through PowerbuilderNotify.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace PDV4
{
    public partial class PDV_ToolbarBox: PTBUserControl
    {
        public PDV_ToolbarBox()
        {
            InitializeComponent();

            // PDV_LayoutInit compares this string in upper case, so the host may pass it in any
            // case.
            P_Layout = "HORIZONTAL,IMAGEONLEFT";
            P_Theme = "DEFAULT";

            // Creates the 20 hidden bars up front, so later index-based calls can find bar n
            // through PDV_GetItem(n.ToString()). The Count guard stops a second set being added
            // when items already exist, and PDV_LayoutInit repeats the same guard.
            if (P_Items.Count == 0)
            {
                for (int i = 0; i < 20; i++)
                {
                    PDV_AddItem<PDV_ToolbarBar>(i.ToString(), new string[] { "visible=false", "enabled=true" });
                }
            }
        }

		/// <summary>
		/// In this file it is only read and written through the "islocked" name in PDV_GetProperty
		/// and PDV_SetProperty.
		/// </summary>
		public static readonly DependencyProperty P_IsLockedProperty = DependencyProperty.Register("P_IsLocked", typeof(bool), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata(false));
		public bool P_IsLocked
		{
			get { return (bool) GetValue(P_IsLockedProperty); }
			set { SetValue(P_IsLockedProperty, value); }
		}



		/// <summary>
		/// The setter writes the value into L_ImageSize1 of every bar. The as cast expects every
		/// entry of P_Items to be a PDV_ToolbarBar. WPF bindings and XAML call SetValue directly
		/// and skip this CLR setter, so only code assignments reach the bars.
		/// </summary>
		public static readonly DependencyProperty L_ImageSize2Property = DependencyProperty.Register("L_ImageSize2", typeof(int), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata(0));
		public int L_ImageSize2
		{
			get { return (int) GetValue(L_ImageSize2Property) ; }
			set 
			{
				SetValue(L_ImageSize2Property, value);

				for (int i = 0; i < P_Items.Count; i++) {
				PDV_ToolbarBar tbb = P_Items[i] as PDV_ToolbarBar;
					tbb.L_ImageSize1 = value;
				}
			}
		}



		/// <summary>
		/// Copied into every bar's L_ImageToText1 in the same way as L_ImageSize2, and only when
		/// assigned through this setter.
		/// </summary>
		public static readonly DependencyProperty L_ImageToText2Property = DependencyProperty.Register("L_ImageToText2", typeof(int), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata(0));
		public int L_ImageToText2
		{
			get { return (int) GetValue(L_ImageToText2Property) ; }
			set
			{
				SetValue(L_ImageToText2Property, value);

				for (int i = 0; i < P_Items.Count; i++) {
				PDV_ToolbarBar tbb = P_Items[i] as PDV_ToolbarBar;
					tbb.L_ImageToText1 = value; 
				}
			}
		}

		/// <summary>
		/// Makes sure the 20 bars exist, then sets padding and picks image metrics from the layout.
		/// For example, "horizontal,imageontop" becomes "HORIZONTAL,IMAGEONTOP", which gives a 24
		/// image size and an image-to-text value of 1. A layout matching neither case keeps
		/// whatever values were there before.
		/// </summary>
		public override void PDV_LayoutInit()
		{
			base.PDV_LayoutInit();
        

            if (P_Items.Count == 0)
            {
                for (int i = 0; i < 20; i++)
                {
                    PDV_AddItem<PDV_ToolbarBar>(i.ToString(), new string[] { "visible=false", "enabled=true" });
                }
            }

            L_Padding2 = new Thickness(4);

            switch (P_Layout.ToUpper())
			{
				case "HORIZONTAL,IMAGEONTOP":
                    // These go through the property setters, so every existing bar gets the new
                    // values at once.
                    L_ImageSize2 = 24;
				    L_ImageToText2 = 1;
					break;
				case "HORIZONTAL,IMAGEONLEFT":
                    L_ImageSize2 = 16;
					L_ImageToText2 = 3;
					break;
			}
		}



		/// <summary>
		/// The default is "Tahoma", and PDV_ThemeInit sets the same value again. Assigning it
		/// pushes the font into T_FontFamily1 of every bar.
		/// </summary>
		public static readonly DependencyProperty T_FontFamily2Property = DependencyProperty.Register("T_FontFamily2", typeof(string), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata("Tahoma"));
		public string T_FontFamily2
		{
			get { return (string) GetValue(T_FontFamily2Property); }
			set
			{
				SetValue(T_FontFamily2Property, value);

				for (int i = 0; i < P_Items.Count; i++) {
				PDV_ToolbarBar tbb = P_Items[i] as PDV_ToolbarBar;
					tbb.T_FontFamily1 = value;
				}
			}
		}



		/// <summary>
		/// The registered default is 11.0, but PDV_ThemeInit lowers it to 10. Each assignment
		/// through this setter reaches every bar's T_FontSize1.
		/// </summary>
		public static readonly DependencyProperty T_FontSize2Property = DependencyProperty.Register("T_FontSize2", typeof(double), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata(11.0));
		public double T_FontSize2
		{
			get { return (double) GetValue(T_FontSize2Property) ; }
			set
			{
				SetValue(T_FontSize2Property, value);

				for (int i = 0; i < P_Items.Count; i++) {
				PDV_ToolbarBar tbb = P_Items[i] as PDV_ToolbarBar;
					tbb.T_FontSize1 = value; 
				}
			}
		}



		/// <summary>
		/// Defaults to the system window-text brush until PDV_ThemeInit replaces it with the
		/// theme's Item.TextColor.
		/// </summary>
		public static readonly DependencyProperty T_TextColor2Property = DependencyProperty.Register("T_TextColor2", typeof(Brush), typeof(PDV_ToolbarBox), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
		public Brush T_TextColor2
		{
			get { return (Brush) GetValue(T_TextColor2Property); }
			set 
			{
				SetValue(T_TextColor2Property, value);

				for (int i = 0; i < P_Items.Count; i++) {
				PDV_ToolbarBar tbb = P_Items[i] as PDV_ToolbarBar;
					tbb.T_TextColor1 = value;
				}
			}
		}

        /// <summary>
        /// Sets three levels of styling: unsuffixed properties for the box itself, suffix 1 for
        /// each bar and suffix 2 for the buttons. Each theme value is looked up as THEME + "." +
        /// part + "." + state; for example, a theme of "default" reads
        /// "DEFAULT.ToolbarTray.Background". For the box and the bars, the over, pressed and
        /// selected states copy the normal brush, so they do not change under the mouse.
        /// </summary>
        public override void PDV_ThemeInit()
        {
            base.PDV_ThemeInit();
            
			// Resource keys are upper case, so the theme is folded to match them.
			string xTheme = P_Theme.ToUpper();

            T_Background = PTBConverter.StringToBrush((string)Resources[xTheme + ".ToolbarTray.Background"]);
            T_BackgroundIsOver = T_Background;
            T_BackgroundIsPressed = T_Background;
            T_BackgroundIsSelected = T_Background;
            T_BackgroundIsDisabled = PTBConverter.StringToBrush((string)Resources[xTheme + ".ToolbarTray.BackgroundIsDisabled"]);
            T_BorderColor = PTBConverter.StringToBrush((string)Resources[xTheme + ".ToolbarTray.BorderColor"]);
            T_BorderColorIsOver = T_BorderColor;
            T_BorderColorIsPressed = T_BorderColor;
            T_BorderColorIsSelected = T_BorderColor;
            T_BorderColorIsDisabled = PTBConverter.StringToBrush((string)Resources[xTheme + ".ToolbarTray.BorderColorIsDisabled"]);
            // The box itself gets no border in any state.
            T_BorderThickness = new Thickness(0);
            T_BorderThicknessIsOver = T_BorderThickness;
            T_BorderThicknessIsPressed = T_BorderThickness;
            T_BorderThicknessIsSelected = T_BorderThickness;
            T_BorderThicknessIsDisabled = T_BorderThickness;

            T_Background1 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Toolbar.Background"]);
            T_BackgroundIsOver1 = T_Background1;
            T_BackgroundIsPressed1 = T_Background1;
            T_BackgroundIsSelected1 = T_Background1;
            T_BackgroundIsDisabled1 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Toolbar.BackgroundIsDisabled"]);
            T_BorderColor1 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Toolbar.BorderColor"]);
            T_BorderColorIsOver1 = T_BorderColor1;
            T_BorderColorIsPressed1 = T_BorderColor1;
            T_BorderColorIsSelected1 = T_BorderColor1;
            T_BorderColorIsDisabled1 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Toolbar.BorderColorIsDisabled"]);            
            // Each bar gets only a 1-pixel bottom line, and every state shares that thickness.
            T_BorderThickness1 = new Thickness(0,0,0,1);
            T_BorderThicknessIsOver1 = T_BorderThickness1;
            T_BorderThicknessIsPressed1 = T_BorderThickness1;
            T_BorderThicknessIsSelected1 = T_BorderThickness1;
            T_BorderThicknessIsDisabled1 = T_BorderThickness1;

            // Buttons are transparent when idle or disabled, so only hover, pressed, checked and
            // selected show a fill or frame. Selected uses a white fill with the theme's plain
            // Item.BorderColor.
            T_Background2 = System.Windows.Media.Brushes.Transparent;
            T_BackgroundIsOver2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BackgroundIsOver"]);
            T_BackgroundIsPressed2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BackgroundIsPressed"]);
            T_BackgroundIsSelected2 = System.Windows.Media.Brushes.White;
            T_BackgroundIsChecked2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BackgroundIsChecked"]);
            T_BackgroundIsDisabled2 = System.Windows.Media.Brushes.Transparent;
            T_BorderColor2 = System.Windows.Media.Brushes.Transparent;
            T_BorderColorIsOver2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BorderColorIsOver"]);
            T_BorderColorIsPressed2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BorderColorIsPressed"]);
            T_BorderColorIsSelected2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BorderColor"]);
            T_BorderColorIsChecked2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.BorderColorIsChecked"]);
            T_BorderColorIsDisabled2 = System.Windows.Media.Brushes.Transparent;            
			// These assignments run through the setters above, so the font and text colour reach
			// every bar.
			T_FontFamily2 = "Tahoma";
			T_FontSize2 = 10;
			T_TextColor2 = PTBConverter.StringToBrush((string)Resources[xTheme + ".Item.TextColor"]);
            // Every state keeps a 1-pixel border, so the button size does not change between
            // states, and only the border colour changes.
            T_BorderThickness2 = new Thickness(1);
            T_BorderThicknessIsOver2 = new Thickness(1);
            T_BorderThicknessIsPressed2 = new Thickness(1);
            T_BorderThicknessIsSelected2 = new Thickness(1);
            T_BorderThicknessIsChecked2 = new Thickness(1);
            T_BorderThicknessIsDisabled2 = new Thickness(1);

            // Once the brushes change, each bar's MyToolBar, found by the name "xToolBar" + i,
            // re-applies its overflow customization. Names that are not found are skipped.
            for (int i = 0; i < P_Items.Count; i++) {
            MyToolBar toolbar = PTBTools.FindChild<MyToolBar>(this, "xToolBar" + i);
                if (toolbar != null) toolbar.CustomizeOverflow();
            }
		}

        /// <summary>
        /// Property names are matched case-insensitively, and any name not listed here is passed to
        /// the base class. Numbers come back as plain ToString text, and brushes are converted by
        /// PTBConverter.BrushToString.
        /// </summary>
        public override string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "islocked":
                    return PTBConverter.BoolToString(P_IsLocked);
                case "imagesize2":
                    return L_ImageSize2.ToString();
                case "fontfamily2":
                    return T_FontFamily2;
                case "fontsize2":
                    return T_FontSize2.ToString();
                case "textcolor2":
                    return PTBConverter.BrushToString(T_TextColor2);
            }
            return base.PDV_GetProperty(sProperty);
        }


        /// <summary>
        /// Names are matched case-insensitively, and unknown names go to the base class. The
        /// "fontsize2" value is read with Int32.Parse and widened to double, so it takes
        /// whole-number text such as "10".
        /// </summary>
        public override void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "islocked":
                    P_IsLocked = PTBConverter.StringToBool(sValue);
                    break;
                case "imagesize2":
                    L_ImageSize2 = Int32.Parse(sValue);
                    break;
                case "fontfamily2":
                    T_FontFamily2 = sValue;
                    break;
                case "fontsize2":
                    T_FontSize2 = Int32.Parse(sValue);
                    break;
                case "textcolor2":
                    T_TextColor2 = PTBConverter.StringToBrush(sValue);
                    break;
                // The base class applies the colour first; then each bar's overflow is
                // re-customized, as at the end of PDV_ThemeInit.
                case "bordercolor1":
                    base.PDV_SetProperty(sName,sValue);

                    for (int i = 0; i < P_Items.Count; i++)
                    {
                        MyToolBar toolbar = PTBTools.FindChild<MyToolBar>(this, "xToolBar" + i);
                        if (toolbar != null) toolbar.CustomizeOverflow();
                    }
                    break;
                default:
                    base.PDV_SetProperty(sName,sValue);
                    break;
            }
		}



        /// <summary>
        /// Looks up bar n by its key n.ToString() and returns false if there is none; for example,
        /// 20 finds nothing because only "0" to "19" are created. Otherwise it shows the bar and
        /// adds a PDV_ToolbarItem under key inside it.
        /// </summary>
        public bool PDV_AddItem(int toolbar, string key, string[] properties)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

			item.P_Visibility = Visibility.Visible;

			item.PDV_AddItem<PDV_ToolbarItem>(key, properties);

			return true;
		}

		/// <summary>
		/// Adds a separator to bar n under an automatically numbered key. Returns false when the
		/// bar index has no bar.
		/// </summary>
		public bool PDV_AddItemSep(int toolbar, string[] properties)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

        int i;
			// Counts upward from 0 until a separator key with that number is free. For example, a
			// bar that already has separators 0 and 1 gets the new one as number 2, so keys never
			// collide.
			for (i = 0; item.PDV_GetItem("__________SEP__________" + i) != null; i++);
			
			item.P_Visibility = Visibility.Visible;

			item.PDV_AddItem<PDV_ToolbarItemSep>("__________SEP__________" + i, properties);

			return true;
		}

		/// <summary>
		/// Adds a top-level entry to the context menu of the button itemKey on bar n. Returns false
		/// when the bar or the button is missing.
		/// </summary>
		public bool PDV_CtxMenuAddItem(int toolbar, string itemKey, string ctxitemKey, string[] properties)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

		PDV_ToolbarItem tbi = (PDV_ToolbarItem) item.PDV_GetItem(itemKey);
			if (tbi == null) return false;

			// The menu manager is created only when first needed, reset, and attached as the
			// button's WPF ContextMenu. The other context-menu methods below share this same lazy
			// setup.
			if (tbi.P_ContextMenu == null)
			{
				tbi.P_ContextMenu = new PDV_ContextMenuManager();
				tbi.P_ContextMenu.PDV_Reset();
				tbi.ContextMenu = tbi.P_ContextMenu.P_ContextMenu;
			}

			// add a property to disable the item's own events
			Array.Resize(ref properties, properties.Length +1);
			// Array.Resize makes a new array here, so the caller's properties array keeps its
			// original length.
			properties[properties.Length -1] = "events=false";

		bool lv_bRet = tbi.P_ContextMenu.PDV_AddItem(ctxitemKey, properties);

		// manage the item manually
		MyMenuItem item2 = tbi.P_ContextMenu.PDV_GetItem(tbi.P_ContextMenu.P_ContextMenu, ctxitemKey);
            // Records the owning button's full key and sends clicks to PDV_ToolbarBox_Click, which
            // builds the reported key from this value.
            item2.MyParentFullKey = tbi.PDV_GetFullKey();
            item2.Click += new RoutedEventHandler(PDV_ToolbarBox_Click);

			return lv_bRet;
		}		



        /// <summary>
        /// Walks a key path: sKey[0] names the bar, sKey[1] the button, and any later entries name
        /// submenus in its context menu. It then returns the key of child iIndex, counting from 0.
        /// A missing level gives "&lt;unfound&gt;", and a bad index gives "&lt;outofrange:n&gt;"
        /// with n = iIndex + 1. For example, iIndex 5 on a 3-entry menu gives
        /// "&lt;outofrange:6&gt;".
        /// </summary>
        public override string PDV_GetItemKey(string[] sKey, int iIndex)
        {
            if (sKey.Length <= 1) return base.PDV_GetItemKey(sKey, iIndex);

        PTBUserControl tb = PDV_GetItem(sKey[0]);
            if (tb == null) return "<unfound>";

        PDV_ToolbarItem tbi = (PDV_ToolbarItem) tb.PDV_GetItem(sKey[1]);
            if (tbi == null) return "<unfound>";

            if (tbi.P_ContextMenu == null) return "<outofrange:" + (iIndex +1) + ">";

            // With exactly two segments, the children are the context menu's top-level entries.
            if (sKey.Length == 2)
            {
                if (iIndex < 0) return "<outofrange:" + (iIndex +1) + ">";
                if (iIndex >= tbi.P_ContextMenu.P_ContextMenu.Items.Count) return "<outofrange:" + (iIndex +1) + ">";

                return (tbi.P_ContextMenu.P_ContextMenu.Items[iIndex] as MyMenuItem).MyKey;
            }

        // Drops the first two segments to get the menu path; for example,
        // {"0","save","export","pdf"} becomes {"export","pdf"}.
        MyMenuItem item = tbi.P_ContextMenu.PDV_GetItem(tbi.P_ContextMenu.P_ContextMenu as System.Windows.Controls.ItemsControl, new System.Collections.Generic.List<string>(sKey).GetRange(2, sKey.Length - 2).ToArray());
            if (item == null) return "<unfound>";

            if (iIndex < 0) return "<outofrange:" + (iIndex +1) + ">";
            if (iIndex >= item.Items.Count) return "<outofrange:" + (iIndex +1) + ">";

            return (item.Items[iIndex] as MyMenuItem).MyKey;
        }

        /// <summary>
        /// Paths of up to two segments (a bar or a button) are checked by the base class. Longer
        /// paths are looked up in the button's context menu, and any missing level gives false.
        /// </summary>
        public override bool PDV_ItemExists(string[] sKey)
        {
            if (sKey.Length <= 2) return base.PDV_ItemExists(sKey);

        PTBUserControl tb = PDV_GetItem(sKey[0]);
            if (tb == null) return false;

        PDV_ToolbarItem tbi = (PDV_ToolbarItem) tb.PDV_GetItem(sKey[1]);
            if (tbi == null) return false;

            if (tbi.P_ContextMenu == null) return false;

            return (tbi.P_ContextMenu.PDV_GetItem(tbi.P_ContextMenu.P_ContextMenu as System.Windows.Controls.ItemsControl, new System.Collections.Generic.List<string>(sKey).GetRange(2, sKey.Length - 2).ToArray()) != null);
        }

        /// <summary>
        /// Gives the number of children at a path: a path of at most one segment goes to the base
        /// class, two segments count the button's top-level menu entries, and deeper paths count
        /// submenu children. A missing bar, button, menu or submenu gives 0.
        /// </summary>
        public override int PDV_ItemCount(string[] sKey)
        {
            if (sKey.Length <= 1) return base.PDV_ItemCount(sKey);

        PTBUserControl tb = PDV_GetItem(sKey[0]);
            if (tb == null) return 0;

        PDV_ToolbarItem tbi = (PDV_ToolbarItem) tb.PDV_GetItem(sKey[1]);
            if (tbi == null) return 0;

            if (tbi.P_ContextMenu == null) return 0;

            if (sKey.Length == 2) return tbi.P_ContextMenu.P_ContextMenu.Items.Count;
        
        MyMenuItem item = tbi.P_ContextMenu.PDV_GetItem(tbi.P_ContextMenu.P_ContextMenu as System.Windows.Controls.ItemsControl, new System.Collections.Generic.List<string>(sKey).GetRange(2, sKey.Length - 2).ToArray());
            if (item == null) return 0;

            return item.Items.Count;
        }



		/// <summary>
		/// MenuItem.Click bubbles, and this handler is attached to parent entries as well. The
		/// HasItems check keeps a submenu parent from reporting a click that came from its child,
		/// so only leaf entries notify.
		/// </summary>
		void PDV_ToolbarBox_Click(object sender, RoutedEventArgs e)
		{
		MyMenuItem item = (MyMenuItem) sender;

			if (item.HasItems) return;

			// FullKey joins the button's full key and the entry's full key with "|". Key is the
			// entry's last segment; for example, MyFullKey "export|pdf" gives Key "pdf".
			PowerbuilderNotify("<Event>ItemClicked</Event>" +
							   "<FullKey>" + item.MyParentFullKey + "|" + item.MyFullKey + "</FullKey>" +
							   "<Key>" + (item.MyFullKey.IndexOf("|") >= 0 ? item.MyFullKey.Substring(item.MyFullKey.LastIndexOf("|") +1) : item.MyFullKey) + "</Key>");
		}

		/// <summary>
		/// Adds a separator at the top level of the button's context menu. No click handler is
		/// attached, and the result of the menu manager's PDV_AddItemSep is returned.
		/// </summary>
		public bool PDV_CtxMenuAddItemSep(int toolbar, string itemKey)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

		PDV_ToolbarItem tbi = (PDV_ToolbarItem) item.PDV_GetItem(itemKey);
			if (tbi == null) return false;

			if (tbi.P_ContextMenu == null)
			{
				tbi.P_ContextMenu = new PDV_ContextMenuManager();
				tbi.P_ContextMenu.PDV_Reset();
				tbi.ContextMenu = tbi.P_ContextMenu.P_ContextMenu;
			}

			return tbi.P_ContextMenu.PDV_AddItemSep();
		}

		/// <summary>
		/// Adds a menu entry under the submenu path ctxparentkey. Returns false when the bar, the
		/// button, or the new entry cannot be found afterwards, even if the add itself reported
		/// success.
		/// </summary>
		public bool PDV_CtxMenuAddItem(int toolbar, string itemKey, string[] ctxparentkey, string ctxitemKey, string[] properties)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

		PDV_ToolbarItem tbi = (PDV_ToolbarItem) item.PDV_GetItem(itemKey);
			if (tbi == null) return false;

			if (tbi.P_ContextMenu == null)
			{
				tbi.P_ContextMenu = new PDV_ContextMenuManager();
				tbi.P_ContextMenu.PDV_Reset();
				tbi.ContextMenu = tbi.P_ContextMenu.P_ContextMenu;
			}

			// add a property to disable the item's own events
			Array.Resize(ref properties, properties.Length +1);
			properties[properties.Length -1] = "events=false";

		bool lv_bRet = tbi.P_ContextMenu.PDV_AddItem(ctxparentkey, ctxitemKey, properties);

		// manage the item manually
		// change the array only for this part
		Array.Resize(ref ctxparentkey, ctxparentkey.Length +1);
		// Appending the new key turns the parent path into the entry's own path; for example,
		// {"export"} plus "pdf" gives {"export","pdf"}. Array.Resize makes a new array, so the
		// caller's array keeps its original contents.
		ctxparentkey[ctxparentkey.Length -1] = ctxitemKey;

		MyMenuItem item2 = tbi.P_ContextMenu.PDV_GetItem(tbi.P_ContextMenu.P_ContextMenu, ctxparentkey);
			if (item2 == null) return false;
            item2.MyParentFullKey = tbi.PDV_GetFullKey();
            item2.Click += new RoutedEventHandler(PDV_ToolbarBox_Click);

			return lv_bRet;
		}

		/// <summary>
		/// Same as the top-level separator overload, but the separator goes inside the submenu at
		/// ctxparentkey.
		/// </summary>
		public bool PDV_CtxMenuAddItemSep(int toolbar, string itemKey, string[] ctxparentkey)
		{
        PTBUserControl item = PDV_GetItem(toolbar.ToString());
			if (item == null) return false;

		PDV_ToolbarItem tbi = (PDV_ToolbarItem) item.PDV_GetItem(itemKey);
			if (tbi == null) return false;

			if (tbi.P_ContextMenu == null)
			{
				tbi.P_ContextMenu = new PDV_ContextMenuManager();
				tbi.P_ContextMenu.PDV_Reset();
				tbi.ContextMenu = tbi.P_ContextMenu.P_ContextMenu;
			}

			return tbi.P_ContextMenu.PDV_AddItemSep(ctxparentkey);
		}

        /// <summary>
        /// Keeps the 20 bars but returns each one to its starting state: collapsed, enabled, in
        /// band 0 with automatic width, and emptied of buttons.
        /// </summary>
        public override void PDV_DeleteAllItems()
        {
            for (int i = 0; i < P_Items.Count; i++)
            {
                P_Items[i].P_Visibility = System.Windows.Visibility.Collapsed;
                P_Items[i].P_Enabled = true;

            MyToolBar toolbar = PTBTools.FindChild<MyToolBar>(this, "xToolBar" + i);
                if (toolbar != null)
                {
                    toolbar.Band = 0;
                    toolbar.Width = Double.NaN;
                }

                // RemoveAt(j--) always removes index 0: j goes 0, then -1 after the decrement,
                // then back to 0 after the loop's increment. This repeats until Count is 0, which
                // clears every child.
                for (int j = 0; j < P_Items[i].P_Items.Count; j++) P_Items[i].P_Items.RemoveAt(j--);
            }
        }



        /// <summary>
        /// Only height changes are handled. Height becomes the new content height plus the border's
        /// top and bottom thickness and padding, plus 1. For example, 50 with a thickness of 1 and
        /// padding of 2 on each side gives 50 + 1 + 2 + 2 + 1 + 1 = 57.
        /// </summary>
        public override void Control_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!e.HeightChanged) return;

        System.Windows.Controls.Border border = PTBTools.FindChild<System.Windows.Controls.Border>(this, "xBackgroundBorder");
            if (border == null) return;

            Height = e.NewSize.Height + border.BorderThickness.Top + border.Padding.Top + border.Padding.Bottom + border.BorderThickness.Bottom +1;
            UpdateLayout();

            base.Control_SizeChanged(sender, e);
        }

        /// <summary>
        /// Builds one message listing the band and band index of every visible bar, for example
        /// "&lt;3:Band&gt;1&lt;/3:Band&gt;&lt;3:BandIndex&gt;0&lt;/3:BandIndex&gt;". Collapsed bars
        /// are skipped. If any bar from 0 to 19 cannot be found by name, the method returns without
        /// sending anything.
        /// </summary>
        void XToolBar_PDV_BandsDispositionChanged(MyToolBar t, EventArgs e)
        {
        string xMsgStr = "<Event>BandsDispositionChanged</Event>";

            for (int i = 0; i < 20; i++)
            {
            MyToolBar toolbar = PTBTools.FindChild<MyToolBar>(this, "xToolBar" + i);
                if (toolbar == null) return;
                if (toolbar.Visibility == System.Windows.Visibility.Collapsed) continue;

                xMsgStr += "<" + i + ":Band>" + toolbar.Band.ToString() + "</" + i + ":Band><" + i + ":BandIndex>" + toolbar.BandIndex.ToString() + "</" + i + ":BandIndex>";
            }

            PowerbuilderNotify(xMsgStr);
        }
    }
}
