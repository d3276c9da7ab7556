/*
 * Holds a toolbar's shared look in five dependency properties. Each CLR setter stores the value,
 * then writes it into the matching property of every PDV_ToolbarItem among the bar's current
 * items, skipping separators and any other item type.
 */
using System.Windows;
using System.Windows.Media;

namespace PDV4
{
    /// <summary>
    /// One of the twenty toolbars of PDV_ToolbarBox; its items are PDV_ToolbarItem and
    /// PDV_ToolbarItemSep. The level-1 values set by the box are passed down to its items.
    /// </summary>
    public class PDV_ToolbarBar : PTBUserControl
    {
        public PDV_ToolbarBar()
            : base()
        {
            // Drawn by the box's xToolBarN (ptb_toolbarbox.xaml); its layout name has no template.
            P_IgnoreIncorrectLayout = true;
        }

        /// <summary>
        /// The bar defaults to 0 while PDV_ToolbarItem.L_ImageSize defaults to 16, so items show 16
        /// until this setter runs and then take the bar's value.
        /// </summary>
        public static readonly DependencyProperty L_ImageSize1Property = DependencyProperty.Register("L_ImageSize1", typeof(int), typeof(PDV_ToolbarBar), new FrameworkPropertyMetadata(0));
        public int L_ImageSize1
        {
            get { return (int)GetValue(L_ImageSize1Property); }
            // The copy loop runs only through this CLR setter: a binding, style or SetValue on
            // L_ImageSize1Property changes the bar's value without touching the items. Only items
            // already in P_Items at that moment receive it.
            set
            {
                SetValue(L_ImageSize1Property, value);

                // The is test lets every item that is not a PDV_ToolbarItem, such as a
                // PDV_ToolbarItemSep, pass untouched.
                for (int i = 0; i < P_Items.Count; i++)
                    if (P_Items[i] is PDV_ToolbarItem) (P_Items[i] as PDV_ToolbarItem).L_ImageSize = value;
            }
        }

        public static readonly DependencyProperty L_ImageToText1Property = DependencyProperty.Register("L_ImageToText1", typeof(int), typeof(PDV_ToolbarBar), new FrameworkPropertyMetadata(0));
        public int L_ImageToText1
        {
            get { return (int)GetValue(L_ImageToText1Property); }
            set
            {
                SetValue(L_ImageToText1Property, value);

                for (int i = 0; i < P_Items.Count; i++)
                    if (P_Items[i] is PDV_ToolbarItem) (P_Items[i] as PDV_ToolbarItem).L_ImageToText = value;
            }
        }

        /// <summary>
        /// Every font setter hands the same string to each button, so a bar with three buttons
        /// leaves all three on one family.
        /// </summary>
        public static readonly DependencyProperty T_FontFamily1Property = DependencyProperty.Register("T_FontFamily1", typeof(string), typeof(PDV_ToolbarBar), new FrameworkPropertyMetadata("Tahoma"));
        public string T_FontFamily1
        {
            get { return (string)GetValue(T_FontFamily1Property); }
            set
            {
                SetValue(T_FontFamily1Property, value);

                for (int i = 0; i < P_Items.Count; i++)
                    if (P_Items[i] is PDV_ToolbarItem) (P_Items[i] as PDV_ToolbarItem).T_FontFamily = value;
            }
        }

        /// <summary>
        /// The 11.0 default matches the item's own T_FontSize default, so unset bars and buttons
        /// agree.
        /// </summary>
        public static readonly DependencyProperty T_FontSize1Property = DependencyProperty.Register("T_FontSize1", typeof(double), typeof(PDV_ToolbarBar), new FrameworkPropertyMetadata(11.0));
        public double T_FontSize1
        {
            get { return (double)GetValue(T_FontSize1Property); }
            set
            {
                SetValue(T_FontSize1Property, value);

                for (int i = 0; i < P_Items.Count; i++)
                    if (P_Items[i] is PDV_ToolbarItem) (P_Items[i] as PDV_ToolbarItem).T_FontSize = value;
            }
        }

        public static readonly DependencyProperty T_TextColor1Property = DependencyProperty.Register("T_TextColor1", typeof(Brush), typeof(PDV_ToolbarBar), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));
        public Brush T_TextColor1
        {
            get { return (Brush)GetValue(T_TextColor1Property); }
            set
            {
                SetValue(T_TextColor1Property, value);

                for (int i = 0; i < P_Items.Count; i++)
                    if (P_Items[i] is PDV_ToolbarItem) (P_Items[i] as PDV_ToolbarItem).T_TextColor = value;
            }
        }
    }
}
