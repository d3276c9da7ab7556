using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Media;

namespace PDV4
{
    /// <summary>
    /// Text cutting and visual-tree lookups shared by the controls.
    /// </summary>
    public static class PTBTools
    {
        /// <summary>
        /// Text after the first marker; "" when the marker is missing, as ExtractBetween does.
        /// </summary>
        public static string ExtractAfter(string sSource, string sMarker)
        {
            int iFirst = sSource.IndexOf(sMarker);
            if (iFirst == -1) return "";
            return sSource.Substring(iFirst + sMarker.Length);
        }

        /// <summary>
        /// Text before the first marker; the whole text when the marker is missing.
        /// </summary>
        public static string ExtractBefore(string sSource, string sMarker)
        {
            int iFirst = sSource.IndexOf(sMarker);
            if (iFirst == -1) return sSource;
            return sSource.Substring(0, iFirst);
        }

        public static string ExtractBetween(string sSource, string sStart, string sEnd)
        {
            return PTBConverter.ExtractBetween(sSource, sStart, sEnd);
        }

        /// <summary>
        /// First visual descendant of type T with that name (any T when the name is empty), depth
        /// first; null when there is none or the template is not applied yet.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null) return null;

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T && (string.IsNullOrEmpty(childName) || (child is FrameworkElement && (child as FrameworkElement).Name == childName)))
                    return (T)child;

                T found = FindChild<T>(child, childName);
                if (found != null) return found;
            }
            return null;
        }

        public static WindowsFormsHost FindChildWindowsFormsHost(DependencyObject parent, string childName)
        {
            return FindChild<WindowsFormsHost>(parent, childName);
        }

        /// <summary>
        /// Nearest visual ancestor of type T, or null.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            if (child == null) return null;

            DependencyObject parent = VisualTreeHelper.GetParent(child);
            if (parent == null) return null;
            if (parent is T) return (T)parent;
            return FindParent<T>(parent);
        }

        /// <summary>
        /// Loads the icon resource sName ("#12" for a number) of the DLL at the given size (0 = the
        /// icon's own size). The caller destroys the handle; IntPtr.Zero when not found.
        /// </summary>
        public static IntPtr LoadIconFromDLL(string sDLL, string sName, int iWidth, int iHeight)
        {
            IntPtr hModule = LoadLibraryEx(sDLL, IntPtr.Zero, LOAD_LIBRARY_AS_DATAFILE);
            if (hModule == IntPtr.Zero) return IntPtr.Zero;

            IntPtr hIcon = LoadImage(hModule, sName, IMAGE_ICON, iWidth, iHeight, 0);
            FreeLibrary(hModule);
            return hIcon;
        }

        const uint LOAD_LIBRARY_AS_DATAFILE = 0x00000002;
        const uint IMAGE_ICON = 1;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadLibraryEx(string lpFileName, IntPtr hFile, uint dwFlags);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern IntPtr LoadImage(IntPtr hinst, string lpszName, uint uType, int cxDesired, int cyDesired, uint fuLoad);
    }
}
