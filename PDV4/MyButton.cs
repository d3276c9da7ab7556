/*
 * A Button with four boolean state flags, all defaulting to false. No logic in this class reads or
 * sets them. Each is registered with AffectsRender, so any change makes WPF redraw the button.
 */
using System.Windows.Controls;
using System.Windows;
namespace PDV4
{
    public class MyButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// Registered with RegisterAttached but read through the instance wrapper below, so on a
        /// MyButton it behaves like an ordinary dependency property.
        /// </summary>
        public static readonly DependencyProperty MyIsCheckedProperty = DependencyProperty.RegisterAttached("MyIsChecked", typeof(bool), typeof(MyButton), new FrameworkPropertyMetadata(false,
                            FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MyIsChecked { get { return (bool)GetValue(MyIsCheckedProperty); } set { SetValue(MyIsCheckedProperty, value); } }
        public static readonly DependencyProperty MyIsSelectedProperty = DependencyProperty.RegisterAttached("MyIsSelected", typeof(bool), typeof(MyButton), new FrameworkPropertyMetadata(false,
                            FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MyIsSelected { get { return (bool)GetValue(MyIsSelectedProperty); } set { SetValue(MyIsSelectedProperty, value); } }
        public static readonly DependencyProperty MyIsSelectingProperty = DependencyProperty.RegisterAttached("MyIsSelecting", typeof(bool), typeof(MyButton), new FrameworkPropertyMetadata(false,
                            FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MyIsSelecting { get { return (bool)GetValue(MyIsSelectingProperty); } set { SetValue(MyIsSelectingProperty, value); } }

        /// <summary>
        /// Same pattern as the flags above.
        /// </summary>
        public static readonly DependencyProperty MyAnotherFocusedProperty = DependencyProperty.RegisterAttached("MyAnotherFocused", typeof(bool), typeof(MyButton), new FrameworkPropertyMetadata(false,
                             FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MyAnotherFocused { get { return (bool)GetValue(MyAnotherFocusedProperty); } set { SetValue(MyAnotherFocusedProperty, value); } }
    }
}
