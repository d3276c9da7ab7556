using System.Windows;
using System.Windows.Input;

namespace PDV4
{
    /// <summary>
    /// A tile of PDV_TilesBox; its layout ("SMALL" or another) decides how tiles share a
    /// sub-group.
    /// </summary>
    public class PDV_TilesBoxItem : PTBUserControl
    {
        public PDV_TilesBoxItem()
            : base()
        {
            // Its template is the style ptb_tilesbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }

        public static readonly DependencyProperty P_TextProperty = DependencyProperty.Register("P_Text", typeof(string), typeof(PDV_TilesBoxItem), new FrameworkPropertyMetadata(""));
        public string P_Text
        {
            get { return (string)GetValue(P_TextProperty); }
            set { SetValue(P_TextProperty, value); }
        }

        public static readonly DependencyProperty P_ImageProperty = DependencyProperty.Register("P_Image", typeof(string), typeof(PDV_TilesBoxItem), new FrameworkPropertyMetadata(""));
        public string P_Image
        {
            get { return (string)GetValue(P_ImageProperty); }
            set { SetValue(P_ImageProperty, value); }
        }

        // The xBackground button of the template reports the tile's clicks and mouse moves to the
        // host, as PDV_MenuItem's menu item does.
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            MyButton oButton = GetTemplateChild("xBackground") as MyButton;
            if (oButton == null)
                return;
            oButton.Click += new RoutedEventHandler(Item_Click);
            oButton.MouseEnter += new MouseEventHandler(Item_MouseEnter);
            oButton.MouseLeave += new MouseEventHandler(Item_MouseLeave);
            oButton.MouseRightButtonUp += new MouseButtonEventHandler(Item_RButtonUp);
        }

        public override string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "text":
                    return P_Text;
                case "image":
                    return P_Image;
            }
            return base.PDV_GetProperty(sProperty);
        }

        public override void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "text":
                    P_Text = sValue;
                    return;
                case "image":
                    P_Image = sValue;
                    return;
            }
            base.PDV_SetProperty(sName, sValue);
        }
    }
}
