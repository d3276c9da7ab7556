/*
 * A Menu subclass whose empty static constructor adds no behaviour.
 */
using System.Windows.Controls;
using System.Windows;
namespace PDV4
{
    public class MyMenu : System.Windows.Controls.Menu
    {
        static MyMenu()
        {
        }
    }
}
