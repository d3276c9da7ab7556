/*
 * Forwards notification traffic to a PTBInterop instance created in the constructor and offers
 * name/value property hooks for subclasses. PDV_SetProperties splits each "name=value" entry and
 * passes it to PDV_SetProperty, which subclasses override; the base PDV_GetProperty returns "" for
 * every name.
 */
namespace PDV4
{
    using System;
    using System.Windows;
    using System.Windows.Interop;

    public class PDV_NonVisual
    {
        public PTBInterop InteropCommunication { get; set; }

        public PDV_NonVisual()
        {
            InteropCommunication = new PTBInterop();
        }
        public void SetNotificationWnd(IntPtr hWnd)
        {
            InteropCommunication.SetNotificationWnd(hWnd);
        }
        public int PowerbuilderNotify(string sNotification)
        {
            return InteropCommunication.PowerbuilderNotify(sNotification);
        }
        public string GetNextNotification()
        {
            return InteropCommunication.GetNextNotification();
        }
        public virtual string PDV_GetProperty(string sProperty)
        {
            switch (sProperty.ToLower())
            {
                case "xxx":
                    return "";
                default:
                    return "";
            }
        }
        public void PDV_SetProperties(string[] sProperties)
        {
            // Entries without "=" are skipped. The split is at the first "=", so "Color=a=b" gives
            // the name "color" and the value "a=b".
            for (int i = 0; i < sProperties.Length; i++)
            {
                if (sProperties[i].IndexOf("=") >= 0)
                {
                    // The name is lowercased here and again inside PDV_SetProperty, so overrides
                    // can match lowercase names only.
                    string n = sProperties[i].Substring(0, sProperties[i].IndexOf("=")).ToLower();
                    string v = sProperties[i].Substring(sProperties[i].IndexOf("=") + 1);
                    PDV_SetProperty(n, v);
                }
            }
        }
        public virtual void PDV_SetProperty(string sName, string sValue)
        {
            switch (sName.ToLower())
            {
                case "xxx":
                    break;
            }
        }
    }
}
