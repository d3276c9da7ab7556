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
        }
    }
}
