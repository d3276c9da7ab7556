/*
 * Renders a small bracket markup language into the inlines of a WPF TextBlock subclass and routes
 * clicks on the resulting links. Whenever MyText, IsEnabled, FontSize or Foreground changes,
 * UpdateMyText rebuilds the whole inline list. It first rewrites every short tag into a uniform
 * "[style:...]" form, then walks the string and emits Runs, Hyperlinks, LineBreaks or MyImage
 * pictures, styled from counters and stacks that track the open tags. Hyperlink clicks open the
 * URI through Process.Start, while action links hand their code to the nearest PDV_StaticText
 * ancestor as a notification string.
 */
namespace PDV4
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Navigation;

    public class MyTextBlock : TextBlock
    {
        /// <summary>
        /// Holds the MyImage inlines from the latest rebuild, in text order; UpdateMyText clears it
        /// together with Inlines so the two stay in step.
        /// </summary>
        public List<MyImage> Pictures = new List<MyImage>();
        public int occurrence = 0;

        #region MyTextProperty

        /// <summary>
        /// Its change callback triggers a full rebuild; the default empty string yields no inlines
        /// at all.
        /// </summary>
        public static readonly DependencyProperty MyTextProperty = DependencyProperty.RegisterAttached("MyText", typeof(string),
                                                                                 typeof(MyTextBlock),
                                                                                 new FrameworkPropertyMetadata("", OnMyTextBlockImportantPropertyChanged));
        public string MyText
        {
            get { return (string)GetValue(MyTextProperty); }
            set { SetValue(MyTextProperty, value); }
        }
        #endregion
        /// <summary>
        /// Overrides inherited metadata so that changes to IsEnabled, FontSize or Foreground also
        /// rebuild the inlines, since the rebuild reads the enabled state, base size and base
        /// color. A change to Text only calls TextBlockUtils.ComputeAutoTooltip. The FontSize
        /// default for this class becomes 11.
        /// </summary>
        static MyTextBlock()
        {
            TextBlock.TextProperty.OverrideMetadata(typeof(MyTextBlock), new FrameworkPropertyMetadata("", OnMyTextBlockComputeTooltip));
            TextBlock.IsEnabledProperty.OverrideMetadata(typeof(MyTextBlock), new FrameworkPropertyMetadata(true, OnMyTextBlockImportantPropertyChanged));
            TextBlock.FontSizeProperty.OverrideMetadata(typeof(MyTextBlock), new FrameworkPropertyMetadata((double)11, OnMyTextBlockImportantPropertyChanged));
            TextBlock.ForegroundProperty.OverrideMetadata(typeof(MyTextBlock), new FrameworkPropertyMetadata(SystemColors.WindowTextBrush, OnMyTextBlockImportantPropertyChanged));
        }
        private static void OnMyTextBlockImportantPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            UpdateMyText(source as MyTextBlock);
        }
        private static void OnMyTextBlockComputeTooltip(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            TextBlock tb = source as TextBlock;
            TextBlockUtils.ComputeAutoTooltip(tb);
        }

        /// <summary>
        /// Rebuilds from scratch, so any inline added by other code is lost on the next change.
        /// Bold, italic, underline, strike, sub and super are counters rather than flags, so in
        /// [b][b]x[/b]y[/b] the text y stays bold until the outer close. Color, back color, font
        /// name, font size, link and action are stacks: the innermost open value wins, and a close
        /// pops it to restore the enclosing value. la_width and la_height stay -1 outside a picture
        /// tag.
        /// </summary>
        private static void UpdateMyText(MyTextBlock textBlock)
        {
            string s = textBlock.MyText;
            textBlock.Pictures.Clear();
            textBlock.Inlines.Clear();

            if (string.IsNullOrEmpty(s)) return;


            int ls_bold = 0;
            int ls_italic = 0;
            int ls_underline = 0;
            int ls_strike = 0;
            int ls_sub = 0;
            int ls_super = 0;
            int la_width = -1, la_height = -1;



            List<Color> ai_color = new List<Color>();
            List<Color> ai_backcolor = new List<Color>();
            List<string> as_fontname = new List<string>();
            List<int> ai_fontsize = new List<int>();
            List<String> as_hyperlink = new List<string>();
            List<String> as_action = new List<string>();

            // Escaped brackets are hidden behind a placeholder before any tag is rewritten, so
            // "\[b]" stays literal text; the last Replace before the loop turns the placeholder
            // back into a plain "[" only after every rewrite is done.
            s = s.Replace("\\[", "!!!!!\\[!!!!!");
            // Each short tag becomes "[style:name.start]" or "[style:name.end]", so the loop needs
            // one prefix test per kind. Tags with an argument keep the argument's own bracket, so
            // "[color][10,20,30]" becomes "[style:color.start:10,20,30]".
            s = s.Replace("[b]", "[style:bold.start]");
            s = s.Replace("[/b]", "[style:bold.end]");
            s = s.Replace("[i]", "[style:italic.start]");
            s = s.Replace("[/i]", "[style:italic.end]");
            s = s.Replace("[u]", "[style:underline.start]");
            s = s.Replace("[/u]", "[style:underline.end]");
            s = s.Replace("[strike]", "[style:strike.start]");
            s = s.Replace("[/strike]", "[style:strike.end]");
            s = s.Replace("[sub]", "[style:sub.start]");
            s = s.Replace("[/sub]", "[style:sub.end]");
            s = s.Replace("[super]", "[style:super.start]");
            s = s.Replace("[/super]", "[style:super.end]");

            // Named colors are expanded to their RGB triple here, so the loop only ever parses
            // numeric colors.
            s = s.Replace("[red]", "[style:color.start:255,0,0]");
            s = s.Replace("[/red]", "[style:color.end]");
            s = s.Replace("[green]", "[style:color.start:0,255,0]");
            s = s.Replace("[/green]", "[style:color.end]");
            s = s.Replace("[blue]", "[style:color.start:0,0,255]");
            s = s.Replace("[/blue]", "[style:color.end]");
            s = s.Replace("[yellow]", "[style:color.start:255,255,0]");
            s = s.Replace("[/yellow]", "[style:color.end]");
            s = s.Replace("[purple]", "[style:color.start:255,0,255]");
            s = s.Replace("[/purple]", "[style:color.end]");
            s = s.Replace("[aqua]", "[style:color.start:0,255,255]");
            s = s.Replace("[/aqua]", "[style:color.end]");
            s = s.Replace("[white]", "[style:color.start:255,255,255]");
            s = s.Replace("[/white]", "[style:color.end]");
            s = s.Replace("[color][", "[style:color.start:");
            s = s.Replace("[/color]", "[style:color.end]");


            s = s.Replace("[bk:red]", "[style:backcolor.start:255,0,0]");
            s = s.Replace("[/bk:red]", "[style:backcolor.end]");
            s = s.Replace("[bk:green]", "[style:backcolor.start:0,255,0]");
            s = s.Replace("[/bk:green]", "[style:backcolor.end]");
            s = s.Replace("[bk:blue]", "[style:backcolor.start:0,0,255]");
            s = s.Replace("[/bk:blue]", "[style:backcolor.end]");
            s = s.Replace("[bk:yellow]", "[style:backcolor.start:255,255,0]");
            s = s.Replace("[/bk:yellow]", "[style:backcolor.end]");
            s = s.Replace("[bk:purple]", "[style:backcolor.start:255,0,255]");
            s = s.Replace("[/bk:purple]", "[style:backcolor.end]");
            s = s.Replace("[bk:aqua]", "[style:backcolor.start:0,255,255]");
            s = s.Replace("[/bk:aqua]", "[style:backcolor.end]");
            s = s.Replace("[bk:white]", "[style:backcolor.start:255,255,255]");
            s = s.Replace("[/bk:white]", "[style:backcolor.end]");
            s = s.Replace("[bkcolor][", "[style:backcolor.start:");
            s = s.Replace("[/bkcolor]", "[style:backcolor.end]");

            s = s.Replace("[font][", "[style:fontname.start:");
            s = s.Replace("[/font]", "[style:fontname.end]");

            s = s.Replace("[size][", "[style:fontsize.start:");
            s = s.Replace("[/size]", "[style:fontsize.end]");
            // [size+][N] and [size-][N] carry a percentage applied to the current size, not an
            // absolute size.
            s = s.Replace("[size+][", "[style:fontsize+.start:");
            s = s.Replace("[/size+]", "[style:fontsize+.end]");
            s = s.Replace("[size-][", "[style:fontsize-.start:");
            s = s.Replace("[/size-]", "[style:fontsize-.end]");

            s = s.Replace("[hyperlink][", "[style:hyperlink.start:");
            s = s.Replace("[/hyperlink]", "[style:hyperlink.end]");

            s = s.Replace("[action][", "[style:action.start:");
            s = s.Replace("[/action]", "[style:action.end]");

            s = s.Replace("[picture][", "[style:picture.start:");
            s = s.Replace("[/picture]", "[style:picture.end]");

            s = s.Replace("[br]", "[style:linebreak]");
            // [br:N] places a one-character run at font size N right before the break, then closes
            // that size again.
            s = s.Replace("[br:1]", "[style:fontsize.start:1]"+ ((char)29) +"[style:linebreak][style:fontsize.end]");
            s = s.Replace("[br:2]", "[style:fontsize.start:2]"+ ((char)29) +"[style:linebreak][style:fontsize.end]");
            s = s.Replace("[br:3]", "[style:fontsize.start:3]"+ ((char)29) +"[style:linebreak][style:fontsize.end]");
            s = s.Replace("[br:4]", "[style:fontsize.start:4]"+ ((char)29) +"[style:linebreak][style:fontsize.end]");

            s = s.Replace("[separator]", "[style:separator]");
            // Newlines get the same treatment as [br].
            s = s.Replace("\n", "[style:linebreak]");
            s = s.Replace("!!!!!\\[!!!!!", "[");
            // n holds the length of s before a tag is consumed. If consuming does not shorten s,
            // the loop stops; this ends it when no "]" is left, because IndexOf returns -1 and
            // Substring(0) keeps s unchanged.
            int n = s.Length;
            while (true)
            {
                // i is 0 when s starts with a tag, -1 when no tag remains, and otherwise the
                // length of the plain text before the next tag; only the 0 case skips text output.
                int i = s.IndexOf("[style:");

                if (i > 0 || i == -1)
                {
                    //Add this non styled text
                    if (la_width > 0 && la_height > 0)
                    {
                        MyImage im = new MyImage();
                        im.Width = la_width;
                        im.Height = la_height;
                        im.MyPath = i == -1 ? s : s.Substring(0, i);
                        textBlock.Pictures.Add(im);
                        textBlock.Inlines.Add(im);
                    }
                    else
                    {
                        Run ls_text = new Run(i == -1 ? s : s.Substring(0, i));
                        ls_text.FontWeight = ls_bold > 0 ? FontWeights.Bold : FontWeights.Normal;
                        ls_text.FontStyle = ls_italic > 0 ? FontStyles.Italic : FontStyles.Normal;
                        // Size comes from the innermost size tag or the control's FontSize, scaled
                        // by 0.85 inside sub or super; for example, FontSize 11 gives 9.35 for
                        // subscript text.
                        ls_text.FontSize = ((ai_fontsize.Count > 0 ? ai_fontsize.Last() : textBlock.FontSize) * (ls_sub > 0 || ls_super > 0 ? 0.85 : 1));

                        if (as_fontname.Count > 0)
                        {
                            ls_text.FontFamily = new FontFamily(as_fontname.Last());
                        }

                        if (ls_underline > 0)
                        {
                            ls_text.TextDecorations.Add(System.Windows.TextDecorations.Underline);
                        }
                        if (ls_strike > 0)
                        {
                            ls_text.TextDecorations.Add(System.Windows.TextDecorations.Strikethrough);
                        }

                        // When sub and super are both open, superscript wins because it is
                        // assigned last.
                        if (ls_sub > 0)
                        {
                            ls_text.BaselineAlignment = BaselineAlignment.Subscript;
                        }
                        if (ls_super > 0)
                        {
                            ls_text.BaselineAlignment = BaselineAlignment.Superscript;
                        }

                        // Foreground and Background are set only outside links and actions, so
                        // link text keeps the Hyperlink's own styling. A disabled control draws
                        // plain text gray, whatever color tags are open.
                        if (as_hyperlink.Count == 0 && as_action.Count == 0)
                        {
                            ls_text.Foreground = textBlock.IsEnabled == false ? PTBConverter.StringToBrush("#FF808080") : (ai_color.Count > 0 ? new SolidColorBrush(ai_color.Last()) : textBlock.Foreground);
                            ls_text.Background = ai_backcolor.Count > 0 ? new SolidColorBrush(ai_backcolor.Last()) : Brushes.Transparent;
                        }



                        //Open/close text
                        if (as_hyperlink.Count> 0)
                        {
                            Hyperlink ls_link = new Hyperlink(ls_text);
                            try { ls_link.NavigateUri = new Uri(as_hyperlink.Last()); } catch { ls_text = new Run("invalid format"); }
                            ls_link.RequestNavigate += Hyperlink_RequestNavigate;
                            textBlock.Inlines.Add(ls_link);
                        }
                        else if (as_action.Count > 0)
                        {
                            Hyperlink ls_link = new Hyperlink(ls_text);
                            try { ls_link.NavigateUri = new Uri(as_action.Last()); } catch { ls_text = new Run("invalid format"); }
                            ls_link.RequestNavigate += Hyperlink_RequestAction;
                            textBlock.Inlines.Add(ls_link);
                        }
                        else
                        {
                            textBlock.Inlines.Add(ls_text);
                        }
                    }

                    // With no tag left, the run above was the tail of the string. Otherwise s is
                    // cut to start at the tag, so every test below can check for index 0.
                    if (i == -1) break;
                    s = s.Substring(i);
                    i = 0;
                }
                //Execute next tag
                if (s.IndexOf("[style:bold.start]") == 0)
                {
                    ls_bold++;
                }
                else if (s.IndexOf("[style:bold.end]") == 0)
                {
                    ls_bold--;
                }
                else if (s.IndexOf("[style:italic.start]") == 0)
                {
                    ls_italic++;
                }
                else if (s.IndexOf("[style:italic.end]") == 0)
                {
                    ls_italic--;
                }
                else if (s.IndexOf("[style:underline.start]") == 0)
                {
                    ls_underline++;
                }
                else if (s.IndexOf("[style:underline.end]") == 0)
                {
                    ls_underline--;
                }
                else if (s.IndexOf("[style:strike.start]") == 0)
                {
                    ls_strike++;
                }
                else if (s.IndexOf("[style:strike.end]") == 0)
                {
                    ls_strike--;
                }
                else if (s.IndexOf("[style:sub.start]") == 0)
                {
                    ls_sub++;
                }
                else if (s.IndexOf("[style:sub.end]") == 0)
                {
                    ls_sub--;
                }
                else if (s.IndexOf("[style:super.start]") == 0)
                {
                    ls_super++;
                }
                else if (s.IndexOf("[style:super.end]") == 0)
                {
                    ls_super--;
                }
                else if (s.IndexOf("[style:color.start") == 0)
                {
                    // Skips the prefix plus the ':' separator, then reads three comma-separated
                    // bytes up to the first "]": "[style:color.start:10,20,30]" gives red 10,
                    // green 20 and blue 30. A part that is not a number from 0 to 255 makes
                    // byte.Parse throw, and the exception propagates out of UpdateMyText.
                    string s_color = s.Substring("[style:color.start".Length + 1);
                    byte ii_red = byte.Parse(s_color.Substring(0, s_color.IndexOf(",")));
                    s_color = s_color.Substring(s_color.IndexOf(",") + 1);
                    byte ii_green = byte.Parse(s_color.Substring(0, s_color.IndexOf(",")));
                    s_color = s_color.Substring(s_color.IndexOf(",") + 1);
                    byte ii_blue = byte.Parse(s_color.Substring(0, s_color.IndexOf("]")));
                    ai_color.Add(Color.FromRgb(ii_red, ii_green, ii_blue));
                }
                else if (s.IndexOf("[style:color.end]") == 0)
                {
                    // A close with nothing open is ignored, as for every stack below.
                    if (ai_color.Count > 0) ai_color.RemoveAt(ai_color.Count - 1);
                }
                else if (s.IndexOf("[style:backcolor.start") == 0)
                {
                    // Same layout as the text color, but pushed onto the background stack.
                    string s_color = s.Substring("[style:backcolor.start".Length + 1);
                    byte ii_red = byte.Parse(s_color.Substring(0, s_color.IndexOf(",")));
                    s_color = s_color.Substring(s_color.IndexOf(",") + 1);
                    byte ii_green = byte.Parse(s_color.Substring(0, s_color.IndexOf(",")));
                    s_color = s_color.Substring(s_color.IndexOf(",") + 1);
                    byte ii_blue = byte.Parse(s_color.Substring(0, s_color.IndexOf("]")));
                    ai_backcolor.Add(Color.FromRgb(ii_red, ii_green, ii_blue));
                }
                else if (s.IndexOf("[style:backcolor.end]") == 0)
                {
                    if (ai_backcolor.Count > 0) ai_backcolor.RemoveAt(ai_backcolor.Count - 1);
                }
                else if (s.IndexOf("[style:fontname.start") == 0)
                {
                    // The font name is everything between the ':' and the first "]".
                    string s_fontname = s.Substring("[style:fontname.start".Length + 1);
                    as_fontname.Add(s_fontname.Substring(0, s_fontname.IndexOf("]")));
                }
                else if (s.IndexOf("[style:fontname.end]") == 0)
                {
                    if (as_fontname.Count > 0) as_fontname.RemoveAt(as_fontname.Count - 1);
                }
                else if (s.IndexOf("[style:fontsize.start") == 0)
                {
                    // The size must parse as a whole number with Int32.Parse.
                    string s_size = s.Substring("[style:fontsize.start".Length + 1);
                    ai_fontsize.Add(Int32.Parse(s_size.Substring(0, s_size.IndexOf("]"))));
                }
                else if (s.IndexOf("[style:fontsize.end]") == 0)
                {
                    if (ai_fontsize.Count > 0) ai_fontsize.RemoveAt(ai_fontsize.Count - 1);
                }
                else if (s.IndexOf("[style:fontsize+.start") == 0)
                {
                    // The percentage is applied to the top of the stack, or to the control's
                    // FontSize when none is open, and truncated to int. With FontSize 11,
                    // [size+][20] pushes (int)(11 × 1.2) = 13, and a nested [size+][20] then
                    // pushes (int)(13 × 1.2) = 15.
                    string s_size = s.Substring("[style:fontsize+.start".Length + 1);
                    s_size = s_size.Substring(0, s_size.IndexOf("]"));
                    if (ai_fontsize.Count == 0)
                    {
                        ai_fontsize.Add((int)(textBlock.FontSize * (1 + 0.01 * (Int32.Parse(s_size)))));
                    }
                    else
                    {
                        ai_fontsize.Add((int)(ai_fontsize.Last() * (1 + 0.01 * (Int32.Parse(s_size)))));
                    }
                }
                else if (s.IndexOf("[style:fontsize-.start") == 0)
                {
                    // Shrinks the same way: with FontSize 11, [size-][20] pushes (int)(11 × 0.8) =
                    // 8.
                    string s_size = s.Substring("[style:fontsize-.start".Length + 1);
                    s_size = s_size.Substring(0, s_size.IndexOf("]"));
                    if (ai_fontsize.Count == 0)
                    {
                        ai_fontsize.Add((int)(textBlock.FontSize * (1 - 0.01 * (Int32.Parse(s_size)))));
                    }
                    else
                    {
                        ai_fontsize.Add((int)(ai_fontsize.Last() * (1 - 0.01 * (Int32.Parse(s_size)))));
                    }
                }
                else if (s.IndexOf("[style:fontsize+.end]") == 0)
                {
                    if (ai_fontsize.Count > 0) ai_fontsize.RemoveAt(ai_fontsize.Count - 1);
                }
                else if (s.IndexOf("[style:fontsize-.end]") == 0)
                {
                    if (ai_fontsize.Count > 0) ai_fontsize.RemoveAt(ai_fontsize.Count - 1);
                }
                else if (s.IndexOf("[style:hyperlink.start") == 0)
                {
                    // The URL runs up to the first "]", so it cannot itself contain that
                    // character.
                    string s_url = s.Substring("[style:hyperlink.start".Length + 1);
                    as_hyperlink.Add(s_url.Substring(0, s_url.IndexOf("]")));
                }
                else if (s.IndexOf("[style:hyperlink.end]") == 0)
                {
                    if (as_hyperlink.Count > 0) as_hyperlink.RemoveAt(as_hyperlink.Count - 1);
                }
                else if (s.IndexOf("[style:action.start") == 0)
                {
                    string s_url = s.Substring("[style:action.start".Length + 1);
                    as_action.Add("http://" + s_url.Substring(0, s_url.IndexOf("]")));
                }
                else if (s.IndexOf("[style:action.end]") == 0)
                {
                    if (as_action.Count > 0) as_action.RemoveAt(as_action.Count - 1);
                }
                else if (s.IndexOf("[style:picture.start") == 0)
                {
                    // [picture][w,h] sets the size that turns the following text into an image
                    // path; both values must parse as Int32.
                    string s_picture = s.Substring("[style:picture.start".Length + 1);
                    la_width = Int32.Parse(s_picture.Substring(0, s_picture.IndexOf(",")));
                    s_picture = s_picture.Substring(s_picture.IndexOf(",") + 1);
                    la_height = Int32.Parse(s_picture.Substring(0, s_picture.IndexOf("]")));
                }
                else if (s.IndexOf("[style:picture.end]") == 0)
                {
                    // Resetting to -1 makes the following text render as Runs again.
                    la_width = -1;
                    la_height = -1;
                }
                else if (s.IndexOf("[style:linebreak]") == 0)
                {
                    LineBreak l_break = new LineBreak();
                    l_break.Background = Brushes.Red;
                    textBlock.Inlines.Add(l_break);
                }
                else if (s.IndexOf("[style:separator]") == 0)
                {
                }
                // Drops the handled tag through its first "]"; for argument tags this is the
                // argument's closing bracket.
                s = s.Substring(s.IndexOf("]") + 1);
                if (n == s.Length) break;
                n = s.Length;
            }
        }
        /// <summary>
        /// Opens the link target with Process.Start and reports any failure in a message box, so
        /// the exception does not escape the click.
        /// </summary>
        private static void Hyperlink_RequestNavigate(Object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.ToString());
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }
        private static void Hyperlink_RequestAction(Object sender, RequestNavigateEventArgs e)
        {
            string url = e.Uri.ToString();
            url = PTBTools.ExtractBetween(url, "://", "/");
            PDV_StaticText f_static = PTBTools.FindParent<PDV_StaticText>((sender as Hyperlink).Parent as MyTextBlock);
            if (f_static != null)
            {
                f_static.PowerbuilderNotify(string.Format("<Event>ActionClicked</Event><Code>{0}</Code>", url));
                return;
            }
            MessageBox.Show(e.Uri.ToString());
        }
    }
}
