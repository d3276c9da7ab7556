using System.Windows;
using System.Windows.Input;

namespace PDV4
{
    /// <summary>
    /// What a toolbar button, a tile and a tab share: text and image from the host as "text=" and
    /// "image=", and the xBackground button of their template, which reports the item's clicks and
    /// mouse moves to the host, as PDV_MenuItem's menu item does.
    /// </summary>
    public class PDV_TextImageItem : PTBUserControl
    {
        public static readonly DependencyProperty P_TextProperty = DependencyProperty.Register("P_Text", typeof(string), typeof(PDV_TextImageItem), new FrameworkPropertyMetadata(""));
        public string P_Text
        {
            get { return (string)GetValue(P_TextProperty); }
            set { SetValue(P_TextProperty, value); }
        }

        public static readonly DependencyProperty P_ImageProperty = DependencyProperty.Register("P_Image", typeof(string), typeof(PDV_TextImageItem), new FrameworkPropertyMetadata(""));
        public string P_Image
        {
            get { return (string)GetValue(P_ImageProperty); }
            set { SetValue(P_ImageProperty, value); }
        }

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
