/*
 * A ToggleButton that does not toggle when clicked.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
namespace PDV4
{
    public class MyToggleButton : ToggleButton
    {
        static MyToggleButton()
        {
        }

        /// <summary>
        /// The empty override skips the base behaviour, so a click neither flips IsChecked nor
        /// raises Click.
        /// </summary>
        protected override void  OnClick()
        {
        }
    }
}
