/*
 * Hosts a tab strip whose first item is a hidden placeholder created in the constructor and used
 * only as a leading spacer, so the real tabs start at index 1. Shared look settings live in
 * dependency properties ending in 1. Their setters copy each new value onto the items: the layout
 * ones skip the spacer and the text ones reach it too. PDV_LayoutInit and PDV_ThemeInit fill those
 * settings from the layout and theme strings, and PDV_GetProperty and PDV_SetProperty read and
 * write them by name as text. The chevron button lists the tabs in a context menu whose entries
 * select a tab by key, and size changes of the panel area are reported through PowerbuilderNotify
 * as a message carrying the panel rectangle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PDV4
{
    public partial class PDV_TabCtrl : PTBUserControl
    {
        public PDV_TabCtrl()
        {
            this.InitializeComponent();
            this.SetTabStopCtrl(new Control[] { this.xMe });

            this.P_Layout = "TOP.RECTANGLE";

            // The placeholder added with key "<null>" takes index 0, which every loop starting at
            // 1 and the chevron menu leave out. It is Hidden rather than Collapsed, so it still
            // takes up layout space and can act as a spacer whose width PDV_LayoutInit sets.
            this.PDV_AddItem<PDV_TabCtrlItem>("<null>", new string[] { });

            this.P_Items[0].Visibility = Visibility.Hidden;

            this.P_Layout = "TOP.RECTANGLE";
            this.P_Theme = "DEFAULT";
        }

        /// <summary>
        /// Setting through this wrapper stores the value and copies it to every real tab from index
        /// 1 up, never to the placeholder. A value put on the dependency property by other means,
        /// such as a binding or SetValue, is stored but not copied, because WPF does not route
        /// those through the CLR setter. The same holds for every propagating property below.
        /// </summary>
        public Thickness L_CloseBoxMargin1
        {
            get { return (Thickness)this.GetValue(L_CloseBoxMargin1Property); }
            set
            {
                this.SetValue(L_CloseBoxMargin1Property, value);

                for (int i = 1; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).L_CloseBoxMargin = value;
                }
            }
        }

        /// <summary>
        /// Copied to each real tab's L_ImageSize in the same way; PDV_LayoutInit resets it to 16 on
        /// every layout pass.
        /// </summary>
        public int L_ImageSize1
        {
            get { return (int)this.GetValue(L_ImageSize1Property); }
            set
            {
                this.SetValue(L_ImageSize1Property, value);

                for (int i = 1; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).L_ImageSize = value;
                }
            }
        }

        /// <summary>
        /// Copied to each real tab's L_ImageToText; apart from PDV_SetProperty, nothing in this
        /// class moves it from its registered default of 0.
        /// </summary>
        public int L_ImageToText1
        {
            get { return (int)this.GetValue(L_ImageToText1Property); }
            set
            {
                this.SetValue(L_ImageToText1Property, value);

                for (int i = 1; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).L_ImageToText = value;
                }
            }
        }

        /// <summary>
        /// PDV_LayoutInit fills this with the full upper-cased layout string, for example
        /// TOP.EXCEL, and each real tab receives that string unchanged.
        /// </summary>
        public string L_Style1
        {
            get { return (string)this.GetValue(L_Style1Property); }
            set
            {
                this.SetValue(L_Style1Property, value);

                for (int i = 1; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).L_Style = value;
                }
            }
        }

        /// <summary>
        /// The base pass runs first, then image size, style and spacing are derived from the
        /// layout. The switch keys only on the part after the dot, so the side (TOP, LEFT and so
        /// on) reaches the tabs only through L_Style1. An unlisted suffix leaves padding, margins,
        /// close box margin and spacer width as they were.
        /// </summary>
        public override void PDV_LayoutInit()
        {
            base.PDV_LayoutInit();

            this.L_ImageSize1 = 16;
            this.L_Style1 = this.P_Layout.ToUpper();

            switch (PTBTools.ExtractAfter(this.P_Layout.ToUpper(), "."))
            {
                case "RECTANGLE":
                case "ROUNDRECTANGLE":
                    {
                        // A -1 left margin makes each tab overlap its neighbour by one unit, so
                        // the 1-wide item borders set in PDV_ThemeInit lie on top of each other
                        // instead of doubling.
                        this.L_Padding1 = new Thickness(8, 5, 8, 5);
                        this.L_Margin1 = new Thickness(-1, 0, 0, 0);
                        this.L_CloseBoxMargin1 = new Thickness(0, 0, 6, 0);

                        if (this.P_Items.Count > 0)
                        {
                            // The placeholder's width sets the gap before the first real tab.
                            this.P_Items[0].Width = 2.0;
                        }
                        break;
                    }

                case "EXCEL":
                    {
                        // Excel tabs overlap by 10 units and get 13 units of padding on each side,
                        // which keeps their text clear of the part covered by a neighbour; the
                        // spacer widens to 20.
                        this.L_Padding1 = new Thickness(13, 5, 13, 5);
                        this.L_Margin1 = new Thickness(-10, 0, 0, 0);
                        this.L_CloseBoxMargin1 = new Thickness(0, 0, 8, 0);

                        if (this.P_Items.Count > 0)
                        {
                            this.P_Items[0].Width = 20.0;
                        }
                        break;
                    }

                case "STUDIO2005":
                    {
                        // Tabs overlap by 20 units, with 25 units of left padding against 8 on the
                        // right so the text starts past the overlapped region; the spacer is 48
                        // wide.
                        this.L_Padding1 = new Thickness(25, 3, 8, 3);
                        this.L_Margin1 = new Thickness(-20, 0, 0, 0);
                        this.L_CloseBoxMargin1 = new Thickness(0, 0, 6, 0);

                        if (this.P_Items.Count > 0)
                        {
                            this.P_Items[0].Width = 48.0;
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Text settings start at index 0, so unlike the L_ properties they also reach the hidden
        /// placeholder.
        /// </summary>
        public string T_FontFamily1
        {
            get { return (string)this.GetValue(T_FontFamily1Property); }
            set
            {
                this.SetValue(T_FontFamily1Property, value);

                for (int i = 0; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).T_FontFamily = value;
                }
            }
        }

        public double T_FontSize1
        {
            get { return (double)this.GetValue(T_FontSize1Property); }
            set
            {
                this.SetValue(T_FontSize1Property, value);

                for (int i = 0; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).T_FontSize = value;
                }
            }
        }

        public Brush T_SelectedLineColor1
        {
            get { return (Brush)this.GetValue(T_SelectedLineColor1Property); }
            set
            {
                this.SetValue(T_SelectedLineColor1Property, value);

                for (int i = 0; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).T_SelectedLineColor = value;
                }
            }
        }

        public Brush T_TextColor1
        {
            get { return (Brush)this.GetValue(T_TextColor1Property); }
            set
            {
                this.SetValue(T_TextColor1Property, value);

                for (int i = 0; i < this.P_Items.Count; i++)
                {
                    (this.P_Items[i] as PDV_TabCtrlItem).T_TextColor = value;
                }
            }
        }

        /// <summary>
        /// Colours are read as strings from resources named after the upper-cased theme plus a
        /// .Box. or .Item. key, for example DEFAULT.Item.Background for theme "default", and
        /// converted with PTBConverter.StringToBrush. Box values style the control's own frame,
        /// while values ending in 1 style the tabs.
        /// </summary>
        public override void PDV_ThemeInit()
        {
            base.PDV_ThemeInit();

            string sTheme = this.P_Theme.ToUpper();

            //***** Background & Border (Box)

            this.T_Background = PTBConverter.StringToBrush("[control]");
            this.T_BackgroundIsOver = this.T_Background;
            this.T_BackgroundIsPressed = this.T_Background;
            this.T_BackgroundIsDisabled = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Box.BackgroundIsDisabled"]);

            this.T_BorderColor = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Box.BorderColor"]);
            this.T_BorderColorIsOver = this.T_BorderColor;
            this.T_BorderColorIsPressed = this.T_BorderColor;
            this.T_BorderColorIsDisabled = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Box.BorderColorIsDisabled"]);

            // Box borders are zero thick in every state, so the box border colours above are not
            // drawn at these thicknesses.
            this.T_BorderThickness = new Thickness(0);
            this.T_BorderThicknessIsOver = new Thickness(0);
            this.T_BorderThicknessIsPressed = new Thickness(0);
            this.T_BorderThicknessIsDisabled = new Thickness(0);

            //***** Background & Border (Item)

            this.T_Background1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.Background"]);
            this.T_BackgroundIsOver1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BackgroundIsOver"]);
            this.T_BackgroundIsPressed1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BackgroundIsPressed"]);
            this.T_BackgroundIsSelected1 = Brushes.White;
            this.T_BackgroundIsDisabled1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BackgroundIsDisabled"]);

            this.T_BorderColor1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.BorderColor"]);
            this.T_BorderColorIsOver1 = this.T_BorderColor1;
            this.T_BorderColorIsPressed1 = this.T_BorderColor1;
            this.T_BorderColorIsSelected1 = this.T_BorderColor1;
            this.T_BorderColorIsDisabled1 = this.T_BorderColor;

            // Every tab state keeps a 1-wide border; the negative left margins from PDV_LayoutInit
            // are what make neighbouring borders overlap.
            this.T_BorderThickness1 = new Thickness(1);
            this.T_BorderThicknessIsOver1 = new Thickness(1);
            this.T_BorderThicknessIsPressed1 = new Thickness(1);
            this.T_BorderThicknessIsSelected1 = new Thickness(1);
            this.T_BorderThicknessIsDisabled1 = new Thickness(1);

            //***** Text

            this.T_FontFamily1 = "Tahoma";
            this.T_FontSize1 = 11;
            this.T_TextColor1 = PTBConverter.StringToBrush((string)this.Resources[sTheme + ".Item.TextColor"]);

            this.T_SelectedLineColor1 = Brushes.White;
        }

        /// <summary>
        /// Names are matched after lower-casing, so "FontSize1" and "fontsize1" are the same.
        /// Integers come back via ToString, the font size uses the current culture's decimal
        /// separator, thicknesses and brushes go through PTBConverter, and any other name goes to
        /// the base class.
        /// </summary>
        public override string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "closeboxmargin1":
                    {
                        return PTBConverter.ThicknessToString(this.L_CloseBoxMargin1);
                    }

                case "imagesize1":
                    {
                        return this.L_ImageSize1.ToString();
                    }

                case "imagetotext1":
                    {
                        return this.L_ImageToText1.ToString();
                    }

                case "style1":
                    {
                        return this.L_Style1;
                    }

                case "fontfamily1":
                    {
                        return this.T_FontFamily1;
                    }

                case "fontsize1":
                    {
                        return this.T_FontSize1.ToString();
                    }

                case "selectedlinecolor1":
                    {
                        return PTBConverter.BrushToString(this.T_SelectedLineColor1);
                    }

                case "textcolor1":
                    {
                        return PTBConverter.BrushToString(this.T_TextColor1);
                    }
            }

            return base.PDV_GetProperty(sProperty);
        }

        /// <summary>
        /// Mirror of PDV_GetProperty with the same lower-cased names. Each value is parsed back and
        /// assigned through the propagating setters, so a change made here reaches the tabs at
        /// once; unknown names go to the base class.
        /// </summary>
        public override void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "closeboxmargin1":
                    {
                        this.L_CloseBoxMargin1 = PTBConverter.StringToThickness(sValue);
                        break;
                    }

                case "imagesize1":
                    {
                        // int.Parse throws FormatException for text that is not a whole number,
                        // and the property keeps its old value.
                        this.L_ImageSize1 = int.Parse(sValue);
                        break;
                    }

                case "imagetotext1":
                    {
                        this.L_ImageToText1 = int.Parse(sValue);
                        break;
                    }

                case "style1":
                    {
                        this.L_Style1 = sValue;
                        break;
                    }

                case "fontfamily1":
                    {
                        this.T_FontFamily1 = sValue;
                        break;
                    }

                case "fontsize1":
                    {
                        // Only whole numbers are accepted here; text such as 11.5 makes int.Parse
                        // throw FormatException before the font size changes.
                        this.T_FontSize1 = int.Parse(sValue);
                        break;
                    }

                case "selectedlinecolor1":
                    {
                        this.T_SelectedLineColor1 = PTBConverter.StringToBrush(sValue);
                        break;
                    }

                case "textcolor1":
                    {
                        this.T_TextColor1 = PTBConverter.StringToBrush(sValue);
                        break;
                    }

                default:
                    {
                        base.PDV_SetProperty(sName, sValue);

                        break;
                    }
            }
        }

        /// <summary>
        /// Non-generic entry point that always creates a PDV_TabCtrlItem and returns the result of
        /// the generic add.
        /// </summary>
        public bool PDV_AddItem(string key, string[] properties)
        {
            return this.PDV_AddItem<PDV_TabCtrlItem>(key, properties);
        }

        /// <summary>
        /// UpdateLayout runs first so that ActualWidth, ActualHeight and PointToScreen reflect the
        /// current arrangement. If no element named xPanelArea is found, nothing is sent.
        /// </summary>
        public void PDV_NotifyPanelAreaPosition()
        {
            this.UpdateLayout();
            Border TmpBorder = PTBTools.FindChild<Border>(this, "xPanelArea");
            if (TmpBorder == null)
                return;

            // Both rectangles are taken in screen coordinates, which are device pixels. Taking the
            // min and max of each pair of corners keeps the extents ordered even if a transform
            // flips an axis, and the panel's edges are then made relative to the control's
            // top-left.
            Point pCtrlTopLeft = this.PointToScreen(new Point(0, 0));
            Point pCtrlBottomRight = this.PointToScreen(new Point(this.ActualWidth, this.ActualHeight));
            Point pPanelTopLeft = TmpBorder.PointToScreen(new Point(0, 0));
            Point pPanelbottomRight = TmpBorder.PointToScreen(new Point(TmpBorder.ActualWidth, TmpBorder.ActualHeight));

            // Example: a control at screen (100,200) with a panel from (100,230) to (400,430)
            // gives MinX 0, MaxX 300, MinY 30 and MaxY 230. After the 5-unit inset this is sent as
            // PanelX 5, PanelY 35, PanelW 290 and PanelH 190; the int casts truncate fractions.
            int pdv_iPanelMinX = (int)(Math.Min(pPanelTopLeft.X, pPanelbottomRight.X) - Math.Min(pCtrlTopLeft.X, pCtrlBottomRight.X));
            int pdv_iPanelMaxX = (int)(Math.Max(pPanelTopLeft.X, pPanelbottomRight.X) - Math.Min(pCtrlTopLeft.X, pCtrlBottomRight.X));
            int pdv_iPanelMinY = (int)(Math.Min(pPanelTopLeft.Y, pPanelbottomRight.Y) - Math.Min(pCtrlTopLeft.Y, pCtrlBottomRight.Y));
            // The message subtracts 10 from each extent, so a panel narrower or shorter than 10
            // pixels is reported with a negative width or height.
            int pdv_iPanelMaxY = (int)(Math.Max(pPanelTopLeft.Y, pPanelbottomRight.Y) - Math.Min(pCtrlTopLeft.Y, pCtrlBottomRight.Y));

            //Apply some margin around the panel area so that the resizer can be easily used for move or resize
            this.PowerbuilderNotify(string.Format("<Event>PanelAreaChanged</Event><PanelX>{0}</PanelX><PanelY>{1}</PanelY><PanelW>{2}</PanelW><PanelH>{3}</PanelH>",
                (pdv_iPanelMinX+5).ToString(),
                (pdv_iPanelMinY+5).ToString(),
                (pdv_iPanelMaxX - pdv_iPanelMinX - 10).ToString(),
                (pdv_iPanelMaxY - pdv_iPanelMinY - 10).ToString()));
        }

        /// <summary>
        /// Resends the panel rectangle on every size change of the panel area, so the receiver of
        /// PowerbuilderNotify stays in step.
        /// </summary>
        private void XPanelArea_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            this.PDV_NotifyPanelAreaPosition();
        }

        /// <summary>
        /// The chevron button is marked selected while its menu is open, and the Closed handler
        /// added below clears it again.
        /// </summary>
        private void XChevron_Click(object sender, RoutedEventArgs e)
        {
            MyButton Btn = PTBTools.FindChild<MyButton>(this, "xChevronBackground");
            Btn.MyIsSelected = true;

            // A fresh menu manager is built on each click, reset and given this control's theme,
            // so the menu reflects the tabs as they are at that moment.
            PDV_ContextMenuManager Pm = new PDV_ContextMenuManager();
            Pm.PDV_Reset();
            Pm.PDV_SetTheme(this.P_Theme);

            // Starts at 1 to leave out the placeholder. Tabs that are Hidden are still listed;
            // only Collapsed ones are left out. Each entry carries the tab's key, checked mirrors
            // the tab's selection, and events=false is passed for every entry.
            for (int i = 1; i < this.P_Items.Count; i++)
            {
                PDV_TabCtrlItem Ti = (PDV_TabCtrlItem)this.P_Items[i];

                if (Ti.Visibility != Visibility.Collapsed)
                {
                    Pm.PDV_AddItem(Ti.P_Key, new string[]
                    {
                            "text=" + Ti.P_Text,
                            "image=" + Ti.P_Image,
                            "enabled=" + Ti.P_Enabled,
                            "checked=" + Ti.P_Selected,
                            "events=false"
                    });

                    (Pm.PDV_GetItem(Pm.P_ContextMenu, Ti.P_Key) as MyMenuItem).Click += new RoutedEventHandler(XChevron_CtxMenu_Item_Click);
                }
            }

            Pm.P_ContextMenu.Closed += new RoutedEventHandler((s, a) => { Btn.MyIsSelected = false; });

            // The side before the dot picks the menu placement, 0 for TOP and BOTTOM and 1 for
            // LEFT and RIGHT. The layout is matched as written, without upper-casing, so only
            // these four upper-case prefixes show the menu.
            switch (PTBTools.ExtractBefore(this.P_Layout, "."))
            {
                case "TOP":
                case "BOTTOM":
                    {
                        Pm.PDV_Show(Btn, 0, true);
                        break;
                    }

                case "LEFT":
                case "RIGHT":
                    {
                        Pm.PDV_Show(Btn, 1, true);
                        break;
                    }
            }
        }

        /// <summary>
        /// Entries were added with each tab's P_Key as their key; PDV_SelectItem receives the
        /// clicked entry's MyKey.
        /// </summary>
        private void XChevron_CtxMenu_Item_Click(object sender, RoutedEventArgs e)
        {
            this.PDV_SelectItem((sender as MyMenuItem).MyKey);
        }

        /// <summary>
        /// Image size, font family and font size defaults match what PDV_LayoutInit and
        /// PDV_ThemeInit assign. The style default RECTANGLE has no side prefix, unlike the values
        /// PDV_LayoutInit writes.
        /// </summary>
        public static readonly DependencyProperty L_CloseBoxMargin1Property = DependencyProperty.Register("L_CloseBoxMargin1", typeof(Thickness), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(new Thickness(0)));
        public static readonly DependencyProperty L_ImageSize1Property = DependencyProperty.Register("L_ImageSize1", typeof(int), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(16));
        public static readonly DependencyProperty L_ImageToText1Property = DependencyProperty.Register("L_ImageToText1", typeof(int), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(0));
        public static readonly DependencyProperty L_Style1Property = DependencyProperty.Register("L_Style1", typeof(string), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata("RECTANGLE"));
        public static readonly DependencyProperty T_FontFamily1Property = DependencyProperty.Register("T_FontFamily1", typeof(string), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata("Tahoma"));
        public static readonly DependencyProperty T_FontSize1Property = DependencyProperty.Register("T_FontSize1", typeof(double), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(11d));
        public static readonly DependencyProperty T_SelectedLineColor1Property = DependencyProperty.Register("T_SelectedLineColor1", typeof(Brush), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(Brushes.Transparent));
        public static readonly DependencyProperty T_TextColor1Property = DependencyProperty.Register("T_TextColor1", typeof(Brush), typeof(PDV_TabCtrl), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
    }
}
