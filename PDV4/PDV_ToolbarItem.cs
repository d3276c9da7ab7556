/*
 * Holds a toolbar button's look in dependency properties that PDV_ToolbarBar's setters overwrite,
 * plus an optional context-menu manager kept as a plain property.
 */
using System.Windows;
using System.Windows.Media;

namespace PDV4
{
    /// <summary>
    /// A button of a PDV_ToolbarBar. P_ContextMenu is created by PDV_ToolbarBox on the first
    /// context-menu item added to it.
    /// </summary>
    public class PDV_ToolbarItem : PDV_TextImageItem
    {
        public PDV_ToolbarItem()
            : base()
        {
            // Its template is the style ptb_toolbarbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
            // A button starts with no context menu, so code that reads P_ContextMenu has to allow
            // for null until one is assigned.
            P_ContextMenu = null;
        }

        /// <summary>
        /// An auto-property, not a dependency property, so it takes no part in styles, bindings or
        /// value inheritance and holds whatever object was last assigned.
        /// </summary>
        public PDV_ContextMenuManager P_ContextMenu { get; set; }

        /// <summary>
        /// Defaults to 16, whereas the bar's L_ImageSize1 defaults to 0; a button keeps 16 until
        /// the bar's setter copies a value in.
        /// </summary>
        public static readonly DependencyProperty L_ImageSizeProperty = DependencyProperty.Register("L_ImageSize", typeof(int), typeof(PDV_ToolbarItem), new FrameworkPropertyMetadata(16));
        public int L_ImageSize
        {
            get { return (int)GetValue(L_ImageSizeProperty); }
            set { SetValue(L_ImageSizeProperty, value); }
        }

        public static readonly DependencyProperty L_ImageToTextProperty = DependencyProperty.Register("L_ImageToText", typeof(int), typeof(PDV_ToolbarItem), new FrameworkPropertyMetadata(0));
        public int L_ImageToText
        {
            get { return (int)GetValue(L_ImageToTextProperty); }
            set { SetValue(L_ImageToTextProperty, value); }
        }

        public static readonly DependencyProperty T_FontFamilyProperty = DependencyProperty.Register("T_FontFamily", typeof(string), typeof(PDV_ToolbarItem), new FrameworkPropertyMetadata("Tahoma"));
        public string T_FontFamily
        {
            get { return (string)GetValue(T_FontFamilyProperty); }
            set { SetValue(T_FontFamilyProperty, value); }
        }

        public static readonly DependencyProperty T_FontSizeProperty = DependencyProperty.Register("T_FontSize", typeof(double), typeof(PDV_ToolbarItem), new FrameworkPropertyMetadata(11.0));
        public double T_FontSize
        {
            get { return (double)GetValue(T_FontSizeProperty); }
            set { SetValue(T_FontSizeProperty, value); }
        }

        /// <summary>
        /// Defaults to the system window-text brush, the same default as
        /// PDV_ToolbarBar.T_TextColor1.
        /// </summary>
        public static readonly DependencyProperty T_TextColorProperty = DependencyProperty.Register("T_TextColor", typeof(Brush), typeof(PDV_ToolbarItem), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
        public Brush T_TextColor
        {
            get { return (Brush)GetValue(T_TextColorProperty); }
            set { SetValue(T_TextColorProperty, value); }
        }
    }
}
