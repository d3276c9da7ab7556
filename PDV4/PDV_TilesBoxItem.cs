namespace PDV4
{
    /// <summary>
    /// A tile of PDV_TilesBox; its layout ("SMALL" or another) decides how tiles share a
    /// sub-group.
    /// </summary>
    public class PDV_TilesBoxItem : PDV_TextImageItem
    {
        public PDV_TilesBoxItem()
            : base()
        {
            // Its template is the style ptb_tilesbox.xaml hands down, not its layout name.
            P_IgnoreIncorrectLayout = true;
        }
    }
}
