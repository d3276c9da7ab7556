// Stand-in for the WpfAnimatedGif library (not served by the package registry here), compiled into PDV4.
// It offers the one call PDV4 makes, ImageBehavior.SetAnimatedSource, and only records the source: the
// image keeps the still picture MyImage has already set, so a GIF shows its first frame, not animated.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static readonly DependencyProperty AnimatedSourceProperty = DependencyProperty.RegisterAttached("AnimatedSource", typeof(ImageSource), typeof(ImageBehavior), new PropertyMetadata(null));

        public static void SetAnimatedSource(Image obj, ImageSource value)
        {
            obj.SetValue(AnimatedSourceProperty, value);
        }
    }
}
