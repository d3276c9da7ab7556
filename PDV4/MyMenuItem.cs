/*
 * A MenuItem that stores three string keys: its own key, a full key and its parent's full key. The
 * class itself neither builds nor checks them. Each defaults to an empty string, so an unset value
 * is "" rather than null.
 */
using System.Windows.Controls;
using System.Windows;
namespace PDV4
{
    public class MyMenuItem : System.Windows.Controls.MenuItem
    {
        public static readonly DependencyProperty MyKeyProperty = DependencyProperty.RegisterAttached("MyKey", typeof(string), typeof(MyMenuItem), new FrameworkPropertyMetadata(""));
        public string MyKey { get { return (string)GetValue(MyKeyProperty); } set { SetValue(MyKeyProperty, value); } }

        public static readonly DependencyProperty MyFullKeyProperty = DependencyProperty.RegisterAttached("MyFullKey", typeof(string), typeof(MyMenuItem), new FrameworkPropertyMetadata(""));
        public string MyFullKey { get { return (string)GetValue(MyFullKeyProperty); } set { SetValue(MyFullKeyProperty, value); } }

        public static readonly DependencyProperty MyParentFullKeyProperty = DependencyProperty.RegisterAttached("MyParentFullKey", typeof(string), typeof(MyMenuItem), new FrameworkPropertyMetadata(""));
        public string MyParentFullKey { get { return (string)GetValue(MyParentFullKeyProperty); } set { SetValue(MyParentFullKeyProperty, value); } }
    }
}
