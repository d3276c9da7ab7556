/*
 * Carries one tab's appearance as WPF dependency properties, each registered with a default that
 * stands until a value is assigned; text, image and click wiring come from PDV_TextImageItem.
 */
using System.Windows;
using System.Windows.Media;

namespace PDV4
{
    /// <summary>
    /// One tab of PDV_TabCtrl. Its level-0 values are set by the tab control's level-1 setters;
    /// text and image come from the host as "text=" and "image=".
    /// </summary>
    public class PDV_TabCtrlItem : PDV_TextImageItem
    {
        public PDV_TabCtrlItem()
            : base()
        {
            // Its template is the style ptb_tabctrl.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }

        /// <summary>
        /// The default Thickness(0) leaves no margin on any side of the close box.
        /// </summary>
        public static readonly DependencyProperty L_CloseBoxMarginProperty = DependencyProperty.Register("L_CloseBoxMargin", typeof(Thickness), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(new Thickness(0)));
        /// <summary>
        /// Like every property here, this CLR wrapper only forwards to GetValue and SetValue, so a
        /// binding, style or direct SetValue on the registered property reaches the same value
        /// without passing through it.
        /// </summary>
        public Thickness L_CloseBoxMargin
        {
            get { return (Thickness)GetValue(L_CloseBoxMarginProperty); }
            set { SetValue(L_CloseBoxMarginProperty, value); }
        }

        /// <summary>
        /// Defaults to 16, as PDV_ToolbarItem.L_ImageSize does; no validation callback is
        /// registered, so 0 or a negative value is stored as given.
        /// </summary>
        public static readonly DependencyProperty L_ImageSizeProperty = DependencyProperty.Register("L_ImageSize", typeof(int), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(16));
        public int L_ImageSize
        {
            get { return (int)GetValue(L_ImageSizeProperty); }
            set { SetValue(L_ImageSizeProperty, value); }
        }

        public static readonly DependencyProperty L_ImageToTextProperty = DependencyProperty.Register("L_ImageToText", typeof(int), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(0));
        public int L_ImageToText
        {
            get { return (int)GetValue(L_ImageToTextProperty); }
            set { SetValue(L_ImageToTextProperty, value); }
        }

        /// <summary>
        /// A free string defaulting to "RECTANGLE"; nothing here limits it to known names.
        /// </summary>
        public static readonly DependencyProperty L_StyleProperty = DependencyProperty.Register("L_Style", typeof(string), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata("RECTANGLE"));
        public string L_Style
        {
            get { return (string)GetValue(L_StyleProperty); }
            set { SetValue(L_StyleProperty, value); }
        }

        /// <summary>
        /// Held as a font name string, not a FontFamily, so a name that matches no installed font
        /// is still stored.
        /// </summary>
        public static readonly DependencyProperty T_FontFamilyProperty = DependencyProperty.Register("T_FontFamily", typeof(string), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata("Tahoma"));
        public string T_FontFamily
        {
            get { return (string)GetValue(T_FontFamilyProperty); }
            set { SetValue(T_FontFamilyProperty, value); }
        }

        /// <summary>
        /// The 11d literal makes the default a double; a default whose type differs from
        /// typeof(double) would make Register throw.
        /// </summary>
        public static readonly DependencyProperty T_FontSizeProperty = DependencyProperty.Register("T_FontSize", typeof(double), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(11d));
        public double T_FontSize
        {
            get { return (double)GetValue(T_FontSizeProperty); }
            set { SetValue(T_FontSizeProperty, value); }
        }

        /// <summary>
        /// Transparent by default, so this brush paints nothing until a colour is assigned.
        /// </summary>
        public static readonly DependencyProperty T_SelectedLineColorProperty = DependencyProperty.Register("T_SelectedLineColor", typeof(Brush), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(Brushes.Transparent));
        public Brush T_SelectedLineColor
        {
            get { return (Brush)GetValue(T_SelectedLineColorProperty); }
            set { SetValue(T_SelectedLineColorProperty, value); }
        }

        public static readonly DependencyProperty T_TextColorProperty = DependencyProperty.Register("T_TextColor", typeof(Brush), typeof(PDV_TabCtrlItem), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
        public Brush T_TextColor
        {
            get { return (Brush)GetValue(T_TextColorProperty); }
            set { SetValue(T_TextColorProperty, value); }
        }
    }
}
