/*
 * Sets a running application's window state, such as restored or maximized, by passing an SW_
 * constant to the Win32 ShowWindow call for the process found by name.
 */
using System;
using System.Runtime.InteropServices;

namespace BeltaRo
{
    public class Processes
    {
        public const int SW_MAXIMIZE = 3;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOW = 5;
        public const int SW_RESTORE = 9;

        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public bool ShowApplication(string AppName, int WindowState)
        {
            try
            {
                // Find the application. The parameter is Application's name.
                Boolean retour = false;
                System.Diagnostics.Process[] moduleEncours = System.Diagnostics.Process.GetProcessesByName(AppName);
                // Only the first process with that name is used. When none is running, indexing
                // the empty array throws, and the catch logs it and returns false.
                retour = ShowWindow(moduleEncours[0].MainWindowHandle, WindowState);
                return retour;
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("ShowApplication", ex, false);
                return false;
            }
            
        }
    }

}
