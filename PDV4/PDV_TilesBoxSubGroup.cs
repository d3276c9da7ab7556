namespace PDV4
{
    /// <summary>
    /// A column of tiles inside a PDV_TilesBoxGroup, keyed "0", "1"... and repacked by
    /// PDV_TilesBox.PDV_OptimizeSubGroupUsage.
    /// </summary>
    public class PDV_TilesBoxSubGroup : PTBUserControl
    {
        public PDV_TilesBoxSubGroup()
            : base()
        {
            // Its template is the style ptb_tilesbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }
    }
}
