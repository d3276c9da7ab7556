/*
 * Provides a themed WPF progress bar whose settings are dependency properties, so they can be
 * bound and styled. PDV_ThemeInit runs the base theme setup and then resets colours, borders and
 * fonts to fixed or theme-resource values. PDV_GetProperty and PDV_SetProperty expose the same
 * settings through string names that ignore case, and pass names they do not handle to the base
 * class.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;


namespace PDV4
{
    /// <summary>
    /// Logique d'interaction pour PDV_ProgressBar.xaml
    /// </summary>
    public partial class PDV_ProgressBar : PTBUserControl
    {
        public PDV_ProgressBar()
        {
            InitializeComponent();

            P_Layout = "HORIZONTAL";
            P_Theme = "DEFAULT";
        }

        public bool P_IsIndeterminate
        {
            // Values live in the WPF property system, so setting one notifies any bindings and
            // styles.
            get { return (bool)GetValue(P_IsIndeterminateProperty); }
            set { SetValue(P_IsIndeterminateProperty, value); }
        }
        public static readonly DependencyProperty P_IsIndeterminateProperty =
                DependencyProperty.Register("P_IsIndeterminate", typeof(bool), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata(false));

        public double P_Maximum
        {
            get { return (double)GetValue(P_MaximumProperty); }
            set { SetValue(P_MaximumProperty, value); }
        }
        public static readonly DependencyProperty P_MaximumProperty =
                DependencyProperty.Register("P_Maximum", typeof(double), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata((double)100));

        public double P_Minimum
        {
            get { return (double)GetValue(P_MinimumProperty); }
            set { SetValue(P_MinimumProperty, value); }
        }
        public static readonly DependencyProperty P_MinimumProperty =
                DependencyProperty.Register("P_Minimum", typeof(double), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata((double)0));

        public string P_Text
        {
            get { return (string)GetValue(P_TextProperty); }
            set { SetValue(P_TextProperty, value); }
        }
        public static readonly DependencyProperty P_TextProperty =
                DependencyProperty.Register("P_Text", typeof(string), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata(""));

        public double P_Value
        {
            get { return (double)GetValue(P_ValueProperty); }
            set { SetValue(P_ValueProperty, value); }
        }
        /// <summary>
        /// Starts at 50 within the default range of 0 to 100; nothing here forces P_Value into the
        /// P_Minimum to P_Maximum range, so out-of-range values are stored as given.
        /// </summary>
        public static readonly DependencyProperty P_ValueProperty =
                DependencyProperty.Register("P_Value", typeof(double), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata((double)50));



        public string T_FontFamily
        {
            get { return (string)GetValue(T_FontFamilyProperty); }
            set { SetValue(T_FontFamilyProperty, value); }
        }

        /// <summary>
        /// This default matches what PDV_ThemeInit assigns, so the font looks the same before and
        /// after a theme is applied.
        /// </summary>
        public static readonly DependencyProperty T_FontFamilyProperty =
                DependencyProperty.Register("T_FontFamily", typeof(string), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata("Tahoma"));


        public double T_FontSize
        {
            get { return (double)GetValue(T_FontSizeProperty); }
            set { SetValue(T_FontSizeProperty, value); }
        }

        public static readonly DependencyProperty T_FontSizeProperty =
                DependencyProperty.Register("T_FontSize", typeof(double), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata((double)11));

        public Brush T_TextColor
        {
            get { return (Brush)GetValue(T_TextColorProperty); }
            set { SetValue(T_TextColorProperty, value); }
        }

        /// <summary>
        /// Uses the system window text brush until PDV_ThemeInit replaces it with the theme's
        /// colour.
        /// </summary>
        public static readonly DependencyProperty T_TextColorProperty =
                DependencyProperty.Register("T_TextColor", typeof(Brush), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata(SystemColors.WindowTextBrush));

        public Brush T_ProgressColor
        {
            get { return (Brush)GetValue(T_ProgressColorProperty); }
            set { SetValue(T_ProgressColorProperty, value); }
        }

        public static readonly DependencyProperty T_ProgressColorProperty =
                DependencyProperty.Register("T_ProgressColor", typeof(Brush), typeof(PDV_ProgressBar),
                new FrameworkPropertyMetadata(PTBConverter.StringToBrush("#01D328")));


        /// <summary>
        /// Calls the base theme setup first, so the assignments below override whatever the base
        /// sets for shared properties.
        /// </summary>
        public override void PDV_ThemeInit()
        {
            base.PDV_ThemeInit();

            // Upper-casing builds resource keys such as "DEFAULT.Item.TextColor" for the default
            // theme, so the case of P_Theme does not matter.
            string sTheme = P_Theme.ToUpper();

            // Every state (over, pressed, selected, disabled) gets the same background and border
            // brush, so the bar does not change with pointer state.
            T_Background = PTBConverter.StringToBrush("[control]");
            T_BackgroundIsOver = T_Background;
            T_BackgroundIsPressed = T_Background;
            T_BackgroundIsSelected = T_Background;
            T_BackgroundIsDisabled = T_Background;

            T_BorderColor = PTBConverter.StringToBrush("[control]");
            T_BorderColorIsOver = T_BorderColor;
            T_BorderColorIsPressed = T_BorderColor;
            T_BorderColorIsSelected = T_BorderColor;
            T_BorderColorIsDisabled = T_BorderColor;

            T_FontFamily = "Tahoma";
            T_FontSize = 11;
            T_TextColor = PTBConverter.StringToBrush((string)Resources[sTheme + ".Item.TextColor"]);

            // Zero thickness in every state hides the border even though its colour is set.
            T_BorderThickness = new Thickness(0);
            T_BorderThicknessIsOver = new Thickness(0);
            T_BorderThicknessIsPressed = new Thickness(0);
            T_BorderThicknessIsSelected = new Thickness(0);
            T_BorderThicknessIsDisabled = new Thickness(0);


            // The progress colour is fixed here instead of being read from the theme resources.
            T_ProgressColor = PTBConverter.StringToBrush("#FF01D328");

        }

        public override string PDV_GetProperty(string sProperty)
        {

            // Range and value are cut to whole numbers when read, so a P_Value of 42.7 reads as
            // "42", while fontsize keeps its decimals.
            switch (sProperty.ToLower())
            {
                case "isindeterminate": return PTBConverter.BoolToString(P_IsIndeterminate);
                case "maximum": return ((int)P_Maximum).ToString();
                case "minimum": return ((int)P_Minimum).ToString();
                case "text": return P_Text;
                case "value": return ((int)P_Value).ToString();
                case "fontfamily": return T_FontFamily;
                case "fontsize": return T_FontSize.ToString();
                case "progresscolor": return PTBConverter.BrushToString(T_ProgressColor);
                case "textcolor": return PTBConverter.BrushToString(T_TextColor);
            }
            return base.PDV_GetProperty(sProperty);

        }

        public override void PDV_SetProperty(string sName, string sValue)
        {

            switch (sName.ToLower())
            {
                case "isindeterminate": P_IsIndeterminate= PTBConverter.StringToBool(sValue) ;break;
                // double.Parse uses the current culture, and a malformed string throws
                // FormatException instead of being ignored.
                case "maximum": P_Maximum = double.Parse(sValue); break;
                case "minimum": P_Minimum = double.Parse(sValue); break;
                case "text": P_Text = sValue; break;
                case "value": P_Value = double.Parse(sValue); break;
                case "fontfamily": T_FontFamily = sValue; break;
                // Font size accepts only whole numbers here: "12" works, but "11.5" throws
                // FormatException, even though reading can return a decimal size.
                case "fontsize": T_FontSize = (double)Int32.Parse(sValue); break;
                case "progresscolor": T_ProgressColor = PTBConverter.StringToBrush(sValue); break;
                case "textcolor": T_TextColor= PTBConverter.StringToBrush(sValue); break;
                default: base.PDV_SetProperty(sName, sValue); break;
            }
        }



    }
}
