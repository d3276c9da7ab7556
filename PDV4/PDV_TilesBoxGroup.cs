/*
 * Keeps the look shared by one tiles-box group (reference size, three image sizes, text alignment,
 * font and text colour) in dependency properties whose setters only store the value; unlike
 * PDV_ToolbarBar, nothing here copies them on to sub-groups or tiles.
 */
using System.Windows;
using System.Windows.Media;

namespace PDV4
{
    /// <summary>
    /// A group of PDV_TilesBox; it holds PDV_TilesBoxSubGroup items, which hold the tiles
    /// (PDV_TilesBoxItem). The box sets the level-2 values below.
    /// </summary>
    public class PDV_TilesBoxGroup : PTBUserControl
    {
        public PDV_TilesBoxGroup()
            : base()
        {
            // Its template is the style ptb_tilesbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }

        /// <summary>
        /// Starts at 0, as do the three image sizes below, so an unset group reports zero until the
        /// box assigns a value; with no validation callback, any int is kept.
        /// </summary>
        public static readonly DependencyProperty L_RefSize2Property = DependencyProperty.Register("L_RefSize2", typeof(int), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(0));
        public int L_RefSize2
        {
            get { return (int)GetValue(L_RefSize2Property); }
            set { SetValue(L_RefSize2Property, value); }
        }

        /// <summary>
        /// Big, normal and small are three independent values; nothing keeps them in order, so Big2
        /// may end up smaller than Small2.
        /// </summary>
        public static readonly DependencyProperty L_ImageSizeBig2Property = DependencyProperty.Register("L_ImageSizeBig2", typeof(int), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(0));
        public int L_ImageSizeBig2
        {
            get { return (int)GetValue(L_ImageSizeBig2Property); }
            set { SetValue(L_ImageSizeBig2Property, value); }
        }

        public static readonly DependencyProperty L_ImageSizeNormal2Property = DependencyProperty.Register("L_ImageSizeNormal2", typeof(int), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(0));
        public int L_ImageSizeNormal2
        {
            get { return (int)GetValue(L_ImageSizeNormal2Property); }
            set { SetValue(L_ImageSizeNormal2Property, value); }
        }

        public static readonly DependencyProperty L_ImageSizeSmall2Property = DependencyProperty.Register("L_ImageSizeSmall2", typeof(int), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(0));
        public int L_ImageSizeSmall2
        {
            get { return (int)GetValue(L_ImageSizeSmall2Property); }
            set { SetValue(L_ImageSizeSmall2Property, value); }
        }

        /// <summary>
        /// Typed as the WPF HorizontalAlignment enum, defaulting to Left, so a setter passes an
        /// enum value rather than a text such as "LEFT".
        /// </summary>
        public static readonly DependencyProperty L_TextHorizontalAlignment2Property = DependencyProperty.Register("L_TextHorizontalAlignment2", typeof(HorizontalAlignment), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(HorizontalAlignment.Left));
        public HorizontalAlignment L_TextHorizontalAlignment2
        {
            get { return (HorizontalAlignment)GetValue(L_TextHorizontalAlignment2Property); }
            set { SetValue(L_TextHorizontalAlignment2Property, value); }
        }

        /// <summary>
        /// The trailing 2, as on every property here, is part of the registered name, so
        /// "T_FontFamily2" is the key a binding or lookup must use.
        /// </summary>
        public static readonly DependencyProperty T_FontFamily2Property = DependencyProperty.Register("T_FontFamily2", typeof(string), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata("Tahoma"));
        public string T_FontFamily2
        {
            get { return (string)GetValue(T_FontFamily2Property); }
            set { SetValue(T_FontFamily2Property, value); }
        }

        /// <summary>
        /// The 11d literal keeps the default a double, matching typeof(double); Register throws on
        /// a default of another type.
        /// </summary>
        public static readonly DependencyProperty T_FontSize2Property = DependencyProperty.Register("T_FontSize2", typeof(double), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(11d));
        public double T_FontSize2
        {
            get { return (double)GetValue(T_FontSize2Property); }
            set { SetValue(T_FontSize2Property, value); }
        }

        /// <summary>
        /// Defaults to the system window-text brush, the same default the tab and toolbar items
        /// use.
        /// </summary>
        public static readonly DependencyProperty T_TextColor2Property = DependencyProperty.Register("T_TextColor2", typeof(Brush), typeof(PDV_TilesBoxGroup), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
        public Brush T_TextColor2
        {
            get { return (Brush)GetValue(T_TextColor2Property); }
            set { SetValue(T_TextColor2Property, value); }
        }
    }
}
