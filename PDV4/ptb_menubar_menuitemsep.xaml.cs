/*
 * Wraps a WPF Separator in a keyed PDV_MenuItemSep so a menu separator can be stored and addressed
 * like other items. "visible" is the only property it handles itself, mapped to the Separator's
 * Visibility; other names go to the base class.
 */
using System.Windows.Controls;


namespace PDV4
{
    public class PDV_MenuItemSep : PTBUserControl
    {
        public PDV_MenuItemSep()
            : base()
        {
            this.P_MenuItemSep = new Separator();
            this.P_IgnoreIncorrectLayout = true;
        }

        
        public Separator P_MenuItemSep { get; set; }




        // Inherited properties and methods ---------------------------------
        public override string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "visible":
                    if (this.P_MenuItemSep != null)
                        return PTBConverter.VisibilityToString(this.P_MenuItemSep.Visibility);
                    else
                        return "false";
            }

            return base.PDV_GetProperty(sProperty);
        }
        
       

        // -------------------------------------------------------
        public override void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "visible":
                    if (this.P_MenuItemSep != null)
                        this.P_MenuItemSep.Visibility = PTBConverter.StringToVisibility(sValue);
                    // Unlike PDV_MenuItem, setting "visible" here returns without passing the
                    // value to the base class.
                    return;
            }

            base.PDV_SetProperty(sName, sValue);
        }
    }
}
