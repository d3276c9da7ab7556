namespace PDV4
{
    /// <summary>
    /// A separator between the buttons of a PDV_ToolbarBar, keyed "__________SEP__________n" by
    /// PDV_ToolbarBox.PDV_AddItemSep.
    /// </summary>
    public class PDV_ToolbarItemSep : PTBUserControl
    {
        public PDV_ToolbarItemSep()
            : base()
        {
            // Its template is the style ptb_toolbarbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }
    }
}
