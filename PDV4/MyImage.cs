/*
 * An Image whose picture comes from the MyPath string, reloaded whenever MyPath or IsEnabled
 * changes. Both change callbacks call MyRefreshSource. It picks one of three sources: an icon
 * pulled from a DLL, a "pack:" or "http" URI, or a file path made absolute. An "anim:" prefix also
 * turns on GIF animation through WpfAnimatedGif. When the control is disabled, the picture is
 * shown in grayscale at half opacity, with the original picture kept as an opacity mask.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.Runtime.InteropServices;
using System.IO;
using WpfAnimatedGif;
namespace PDV4
{
    public class MyImage : System.Windows.Controls.Image
    {
        public static readonly DependencyProperty MyPathProperty = DependencyProperty.RegisterAttached("MyPath", typeof(string), typeof(MyImage), new FrameworkPropertyMetadata(string.Empty, OnMyImageMyPathPropertyChanged));
        public string MyPath { get { return (string)GetValue(MyPathProperty); } set { SetValue(MyPathProperty, value); } }

        /// <summary>
        /// Overriding IsEnabled metadata for this type is what makes enabling or disabling the
        /// control rebuild the picture.
        /// </summary>
        static MyImage()
        {
            // affecting existing IsEnabledProperty
            UIElement.IsEnabledProperty.OverrideMetadata(typeof(MyImage), new FrameworkPropertyMetadata(true, OnMyImageIsEnabledPropertyChanged));
        }

        private static void OnMyImageIsEnabledPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MyImage img = (MyImage)source;
            MyRefreshSource(img);
        }

        private static void OnMyImageMyPathPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs args)
        {
            MyImage img = (MyImage)source;
            MyRefreshSource(img);
        }

        /// <summary>
        /// Rebuilds Source, OpacityMask and Opacity from MyPath and IsEnabled; an empty path just
        /// clears Source.
        /// </summary>
        private static void MyRefreshSource(MyImage img)
        {
            // Clears any earlier animation first so it cannot keep replacing the new Source.
            ImageBehavior.SetAnimatedSource(img, null);
            RenderOptions.SetBitmapScalingMode(img, BitmapScalingMode.HighQuality);

            var value = img.MyPath;
            bool animated = false;
            if (string.IsNullOrEmpty(value)) { img.Source = null; return; }

            // Example: "anim:C:\a.gif" becomes "C:\a.gif", Substring(5) skipping the five prefix
            // characters.
            if (value.IndexOf("anim:") == 0) // anim:absolute_path
            {
                animated = true;
                value = value.Substring(5);
            }

            // Needs at least one character before ".dll:". Example: "icons.dll:5" gives mDLL
            // "icons.dll", because IndexOf+4 ends after ".dll", and mObj "5".
            if (value.IndexOf(".dll:") > 0)
            {
                string mDLL = value.Substring(0, value.IndexOf(".dll:") + 4);
                string mObj = value.Substring(value.IndexOf(".dll:") + 5);
                IntPtr HIcon = PTBTools.LoadIconFromDLL(mDLL, mObj, 0, 0);
                if (HIcon == IntPtr.Zero) { img.Source = null; return; }
                if (!img.IsEnabled)
                {
                    BitmapSource mTmp = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(HIcon, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    // Gray32Float has no alpha, so the original bitmap is applied as an opacity
                    // mask to restore the transparent areas.
                    img.Source = new FormatConvertedBitmap(mTmp, PixelFormats.Gray32Float, null, 0);
                    img.OpacityMask = new ImageBrush(mTmp);
                    img.Opacity = 0.5;
                }
                else
                {
                    img.Source = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(HIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    img.OpacityMask = null;
                    img.Opacity = 1;
                }
                // The icon handle is released only after the bitmap source has been built from it.
                DestroyIcon(HIcon);
            }
            else
            {
                // Uri needs an absolute path, so other paths are resolved against the current
                // directory.
                if (!value.StartsWith("http") && !value.StartsWith("pack:")) value = Path.GetFullPath(value);
                try
                {
                    var mTmp = new System.Windows.Media.Imaging.BitmapImage();
                    mTmp.BeginInit();
                    mTmp.UriSource = new Uri(value);
                    mTmp.EndInit();
                    if (!img.IsEnabled)
                    {
                        img.Source = new FormatConvertedBitmap(mTmp, PixelFormats.Gray32Float, null, 0);
                        img.OpacityMask = new ImageBrush(mTmp);
                        img.Opacity = 0.5;
                    }
                    else
                    {
                        img.Source = mTmp;
                        img.OpacityMask = null;
                        img.Opacity = 1;
                    }
                    // Animation applies only to this branch; an "anim:" prefix on a DLL icon is
                    // ignored.
                    if (animated) ImageBehavior.SetAnimatedSource(img, mTmp);
                }
                catch { img.Source = null; img.OpacityMask = null; img.Opacity = 1; }
            }
        } // MyRefreshSource

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern bool DestroyIcon(IntPtr handle);
    }
}
