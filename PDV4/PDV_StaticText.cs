namespace PDV4
{
    /// <summary>
    /// Shows the bracket markup of MyTextBlock; "text" is its MyText. Action links in the text
    /// reach the host through this control (MyTextBlock.Hyperlink_RequestAction).
    /// </summary>
    public class PDV_StaticText : PTBUserControl
    {
        public PDV_StaticText()
            : base()
        {
            this.P_TextBlock = new MyTextBlock();
            this.Content = this.P_TextBlock;
        }

        public MyTextBlock P_TextBlock { get; set; }

        public override string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "text":
                    return this.P_TextBlock.MyText;
            }
            return base.PDV_GetProperty(sProperty);
        }

        public override void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "text":
                    this.P_TextBlock.MyText = sValue;
                    return;
            }
            base.PDV_SetProperty(sName, sValue);
        }
    }
}
