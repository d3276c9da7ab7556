/*
 * A Border that can track whether it is being pressed. Setting MyIsSpecial to true hooks mouse
 * handlers that set MyIsPressed on mouse down and clear it on mouse up or when the pointer leaves;
 * setting it back to false unhooks them. MyIsSelected is only stored here and has no logic of its
 * own.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Input;
namespace PDV4
{
    public class MyBorder : System.Windows.Controls.Border
    {
        public static readonly DependencyProperty MyIsPressedProperty = DependencyProperty.RegisterAttached("MyIsPressed", typeof(bool), typeof(MyBorder), new FrameworkPropertyMetadata(false));
        public bool MyIsPressed { get { return (bool)GetValue(MyIsPressedProperty); } set { SetValue(MyIsPressedProperty, value); } }
        public static readonly DependencyProperty MyIsSelectedProperty = DependencyProperty.RegisterAttached("MyIsSelected", typeof(bool), typeof(MyBorder), new FrameworkPropertyMetadata(false));
        public bool MyIsSelected { get { return (bool)GetValue(MyIsSelectedProperty); } set { SetValue(MyIsSelectedProperty, value); } }
        public static readonly DependencyProperty MyIsSpecialProperty = DependencyProperty.RegisterAttached("MyIsSpecial", typeof(bool), typeof(MyBorder), new PropertyMetadata(false, OnMyBorderPropertyChanged));
        public bool MyIsSpecial { get { return (bool)GetValue(MyIsSpecialProperty); } set { SetValue(MyIsSpecialProperty, value); } }
        /// <summary>
        /// WPF calls this only when the effective value actually changes, so setting true twice
        /// does not subscribe the handlers twice.
        /// </summary>
        private static void OnMyBorderPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            var me = source as MyBorder; if (me == null) return;
            if ((bool)args.NewValue)
            {
                me.MouseDown += new MouseButtonEventHandler(Border_MouseDown);
                me.MouseUp += new MouseButtonEventHandler(Border_MouseUp);
                me.MouseLeave += new MouseEventHandler(Border_MouseLeave);
            }
            else
            {
                // Removal works with fresh delegate objects because delegates to the same static
                // method compare equal.
                me.MouseDown -= new MouseButtonEventHandler(Border_MouseDown);
                me.MouseUp -= new MouseButtonEventHandler(Border_MouseUp);
                me.MouseLeave -= new MouseEventHandler(Border_MouseLeave);
            }
        }
        private static void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var me = sender as MyBorder; if (me == null) return;
            me.MyIsPressed = true;

        }
        private static void Border_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var me = sender as MyBorder; if (me == null) return;
            me.MyIsPressed = false;
        }
        /// <summary>
        /// Clearing on leave keeps a press that is dragged off the border from staying true until a
        /// later mouse up.
        /// </summary>
        private static void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            var me = sender as MyBorder; if (me == null) return;
            me.MyIsPressed = false;
        }
    }
}
