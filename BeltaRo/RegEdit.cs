/*
 * Reads and writes Windows registry values. Two static switches write machine-wide policy values
 * under HKEY_LOCAL_MACHINE and wrap any failure in a new exception. The instance methods keep
 * per-application string settings under HKEY_CURRENT_USER\Software\<AppName>\<RootKey>. When a key
 * is missing, they create it through CreateRegistryKey and store the default or the given value.
 * Failures in CreateRegistryKey, GetKeyValue and DeleteKey are logged through mySession.Error and
 * turned into null, "" or false.
 */
using Microsoft.Win32;

namespace BeltaRo
{
    public class RegEdit
    {
        public RegEdit()
        {
        }

        /// <summary>
        /// DisableFileSync is a disabling flag, so the value is inverted: Enabled true writes 0 and
        /// false writes 1.
        /// </summary>
        public static void EnableOneDrive(bool Enabled)
        {
            try
            {
                string RootKey = "Software\\Policies\\Microsoft\\Windows\\OneDrive";
                string Key = @"DisableFileSync";

                var k = Registry.LocalMachine;
                // The key is opened writable under HKEY_LOCAL_MACHINE. Missing rights raise an
                // exception, which the catch wraps and rethrows.
                var kParams = k.OpenSubKey(RootKey, true);
                if (kParams == null)
                {
                    kParams = k.CreateSubKey(RootKey);
                    // If the key can be neither opened nor created, the method returns without
                    // writing anything.
                    if (kParams == null) return;
                }

                string valeur = Enabled ? @"0" : @"1" ;
                kParams.SetValue(Key, valeur, Microsoft.Win32.RegistryValueKind.DWord);
                kParams.Close();
            }
            catch (System.Exception e)
            {
                throw new System.Exception("ToolBox.EnableOnDrive", e);
            }
        }

        /// <summary>
        /// Permet l'activation ou la désactivation du swip droit de tablette
        /// </summary>
        /// <param name="Enabled"></param>
        public static void EnableTactileSwip(bool Enabled)
        {
            try
            {
                string RootKey = "Software\\Policies\\Microsoft\\Windows\\EdgeUI";
                string Key = @"AllowEdgeSwipe";

                var k = Registry.LocalMachine;
                var kParams = k.OpenSubKey(RootKey, true);
                if (kParams == null)
                {
                    kParams = k.CreateSubKey(RootKey);
                    if (kParams == null) return;
                }

                // AllowEdgeSwipe is an allowing flag, so unlike EnableOneDrive there is no
                // inversion: true writes 1.
                string valeur = Enabled ? @"1" : @"0";
                kParams.SetValue(Key, valeur, Microsoft.Win32.RegistryValueKind.DWord);
                kParams.Close();
            }
            catch (System.Exception e)
            {
                throw new System.Exception("ToolBox.EnableTactileSwip", e);
            }
        }

        /// <summary>
        /// Always works under HKEY_CURRENT_USER, whatever hive the caller used. It creates or opens
        /// RootKey, stores DefaultValue as Key and returns the still-open key. On failure it logs
        /// and returns null.
        /// </summary>
        private RegistryKey CreateRegistryKey(string RootKey, string Key, string DefaultValue)
        {
            try
            {
                RegistryKey k = Registry.CurrentUser;
                var kParams = k.CreateSubKey(RootKey);
                if (kParams == null) return null;
                kParams.SetValue(Key, DefaultValue);
                return kParams;
            }
            catch (System.Exception e)
            {
                mySession.Error.WriteError("ToolBox.CreateRegistryKey", e);
                return null;
            }
        }

        /// <summary>
        /// Opens RootKey under HKey read-only. When the key or the value is missing and
        /// DefaultValue is "", it returns "" and writes nothing. Otherwise it creates the entry
        /// under HKEY_CURRENT_USER, which may differ from HKey.
        /// </summary>
        public object GetKeyValue(RegistryKey HKey, string RootKey, string Key, string DefaultValue = "")
        {
            try
            {
                var key = HKey.OpenSubKey(RootKey);
                if (key == null)
                {
                    if (DefaultValue == "") return "";
                    key = CreateRegistryKey(RootKey, Key, DefaultValue);
                    // This branch returns the default directly, without reading it back.
                    return DefaultValue;
                }
                string value = (string)key.GetValue(Key);
                if (value == null)
                {
                    if (DefaultValue == "") return "";
                    CreateRegistryKey(RootKey, Key, DefaultValue);

                }
                // The value is read again through the key opened above. A value that is not a
                // string makes the cast throw, which is logged and returns null.
                value = (string)key.GetValue(Key);
                return value;
            }
            catch (System.Exception e)
            {
                mySession.Error.WriteError("ToolBox.GetKeyValue", e);
                return null;
            }
        }

        public bool DeleteKey(string RootKey)
        {
            try
            {
                RegistryKey k = Registry.CurrentUser;
                // The whole subtree under HKEY_CURRENT_USER\Software\RootKey is removed. Any
                // failure, such as the key not existing, is logged and gives false.
                k.DeleteSubKeyTree("Software\\" + RootKey);
                return true;
            }
            catch (System.Exception e)
            {
                mySession.Error.WriteError("ToolBox.GetKeyValue", e);
                return false;
            }
        }

        public int GetSettings(string AppName, string RootKey, string Key, int DefaultValue)
        {

            // The default is converted to text for the string overload and the result is converted
            // back. Stored text that is not numeric throws a FormatException here, and nothing
            // catches it.
            int ret= System.Convert.ToInt32( GetSettings(AppName, RootKey, Key, DefaultValue.ToString()));
            return ret;
        }
        public string GetSettings(string AppName, string RootKey, string Key, string DefaultValue)
        {

            RegistryKey k = Registry.CurrentUser;
            var kParams = k.OpenSubKey(@"Software\" + AppName + @"\" + RootKey);
            // On first use the key is created with Key = DefaultValue, so later reads find it
            // stored.
            if(kParams == null)
            {
                kParams = CreateRegistryKey(@"Software\" + AppName + @"\" + RootKey, Key, DefaultValue);
                return DefaultValue;
            }
            kParams = k.OpenSubKey(@"Software\" + AppName + @"\" + RootKey);
            // When the key exists but the value is missing, GetValue falls back to DefaultValue
            // without writing it.
            var ret = kParams.GetValue(Key, DefaultValue).ToString(); 
            return ret;
        }

        public bool SetSettings(string AppName, string RootKey, string Key, int Value)
        {
            // The integer is stored as its decimal text in a string value, which the int overload
            // of GetSettings parses back.
            return SetSettings(AppName, RootKey, Key,Value.ToString());
        }
        public bool SetSettings(string AppName, string RootKey, string Key, string Value)
        {
            RegistryKey k = Registry.CurrentUser;
            var kParams = k.OpenSubKey(@"Software\" + AppName + @"\" + RootKey,true);
            if (kParams == null)
            {
                // A missing key is created with the value already written, so the result is simply
                // whether creation succeeded.
                kParams = CreateRegistryKey(@"Software\" + AppName + @"\" + RootKey, Key, Value);
                return kParams != null;
            }
            // A null value is stored as an empty string.
            Value = Value == null ? "" : Value;
            kParams.SetValue(Key,Value, RegistryValueKind.String);
            return true;

        }


    }
}
