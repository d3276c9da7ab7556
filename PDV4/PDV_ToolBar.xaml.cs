/*
 * Extends the WPF ToolBar to raise PDV_BandsDispositionChanged whenever Band or BandIndex changes
 * and to let the overflow popup stay open. When MyOverFlowStayOpen is set, a coercion callback on
 * IsOverflowOpen blocks closing. After each template application, CustomizeOverflow looks up the
 * overflow panel, button and popup by their part names and applies the overflow brushes and popup
 * behavior.
 */
namespace PDV4
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;

    public class MyToolBar : ToolBar
    {
        /// <summary>
        /// Handlers for PDV_BandsDispositionChanged use this nested delegate, which receives the
        /// toolbar itself rather than an object sender.
        /// </summary>
        public delegate void EventHandler(MyToolBar t, EventArgs e);

        public static readonly DependencyProperty MyOverFlowStayOpenProperty;
        public static readonly DependencyProperty OverflowButtonBackgroundProperty;
        public static readonly DependencyProperty OverflowPanelBackgroundProperty;

        public bool MyOverFlowStayOpen
        {
            get { return (bool)GetValue(MyOverFlowStayOpenProperty); }
            set { SetValue(MyOverFlowStayOpenProperty, value); }
        }


        /// <summary>
        /// Band and BandIndex default to 1 for this class and share one change callback, while
        /// IsOverflowOpen gets a coercion that can refuse a close.
        /// </summary>
        static MyToolBar()
        {
            MyOverFlowStayOpenProperty = DependencyProperty.RegisterAttached("MyOverFlowStayOpen", typeof(Boolean), typeof(MyToolBar), new FrameworkPropertyMetadata(false));
            OverflowButtonBackgroundProperty = DependencyProperty.RegisterAttached("OverflowButtonBackground", typeof(Brush), typeof(MyToolBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
            OverflowPanelBackgroundProperty = DependencyProperty.RegisterAttached("OverflowPanelBackground", typeof(Brush), typeof(MyToolBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
            ToolBar.BandProperty.OverrideMetadata(typeof(MyToolBar), new FrameworkPropertyMetadata(1, new PropertyChangedCallback(OnMyToolbarBandDispositionChanged)));
            ToolBar.BandIndexProperty.OverrideMetadata(typeof(MyToolBar), new FrameworkPropertyMetadata(1, new PropertyChangedCallback(OnMyToolbarBandDispositionChanged)));

            ToolBar.IsOverflowOpenProperty.OverrideMetadata(typeof(MyToolBar), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnMyToolbarIsOverflowOpenChanged), new CoerceValueCallback(CoerceMyToolbarIsOverflow)));
        }
        public event EventHandler PDV_BandsDispositionChanged;

        /// <summary>
        /// Fires for any Band or BandIndex change, including values set in markup, and passes no
        /// old or new value.
        /// </summary>
        private static void OnMyToolbarBandDispositionChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MyToolBar t = (MyToolBar)source;
            if (t.PDV_BandsDispositionChanged != null)
            {
                t.PDV_BandsDispositionChanged(source as MyToolBar, new EventArgs());
            }
        }
        private static void OnMyToolbarIsOverflowOpenChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
        }
        /// <summary>
        /// With MyOverFlowStayOpen set and the overflow open, a request to close is coerced back to
        /// true, so closing works only after MyOverFlowStayOpen is cleared. Requests to open pass
        /// through unchanged.
        /// </summary>
        private static object CoerceMyToolbarIsOverflow(DependencyObject source, object value)
        {
            MyToolBar t = (MyToolBar)source;
            if (t.MyOverFlowStayOpen && t.IsOverflowOpen && !(bool)(value))
            {
                return true;
            }
            return (bool)value;
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            CustomizeOverflow();
        }
        /// <summary>
        /// Returns null when the applied template has no part with this name or the part has
        /// another type.
        /// </summary>
        public ToolBarOverflowPanel GetOverFlowPanel()
        {
            ToolBarOverflowPanel p = GetTemplateChild("PART_ToolBarOverflowPanel") as ToolBarOverflowPanel;
            return p;
        }
        public Popup GetOverFlowPopup()
        {
            Popup p = GetTemplateChild("OverflowPopup") as Popup;
            return p;
        }
        /// <summary>
        /// An overflow brush left null falls back to the toolbar's Background as it is at this
        /// moment, and later brush changes reach the parts only when this method runs again.
        /// StaysOpen true keeps the popup from closing on a click outside it.
        /// </summary>
        public void CustomizeOverflow()
        {
            ToolBarOverflowPanel op = GetTemplateChild("PART_ToolBarOverflowPanel") as ToolBarOverflowPanel;
            ToggleButton ob = GetTemplateChild("OverflowButton") as ToggleButton;
            Popup po = GetTemplateChild("OverflowPopup") as Popup;
            if (op != null)
            {
                op.Background = (OverflowPanelBackground == null) ? this.Background : OverflowPanelBackground;

            }
            if (ob != null)
            {
                ob.Background = (OverflowButtonBackground == null) ? this.Background : OverflowButtonBackground;
            }
            if (po != null)
            {
                po.StaysOpen = true;
            }
        }
        public Brush OverflowButtonBackground
        {
            get { return (Brush)GetValue(OverflowButtonBackgroundProperty); }
            set { SetValue(OverflowButtonBackgroundProperty, value); }

        }
        public Brush OverflowPanelBackground
        {
            get { return (Brush)GetValue(OverflowPanelBackgroundProperty); }
            set { SetValue(OverflowPanelBackgroundProperty, value); }

        }
    }
}
