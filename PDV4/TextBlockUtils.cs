using System.Windows;
using System.Windows.Controls;

namespace PDV4
{
    public static class TextBlockUtils
    {
        /// <summary>
        /// Shows the whole text as a tooltip only while it does not fit in the width the block
        /// has; otherwise the tooltip is removed.
        /// </summary>
        public static void ComputeAutoTooltip(TextBlock textBlock)
        {
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            if (textBlock.ActualWidth > 0 && textBlock.ActualWidth < textBlock.DesiredSize.Width)
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
            else
                ToolTipService.SetToolTip(textBlock, null);
        }
    }
}
