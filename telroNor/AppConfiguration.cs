/*
 * Keeps string settings in an AppDataSettings store opened on WeaponOffice.xml, crypted when
 * requested, and offers set, get and delete by key.
 */
using AppDataSettingsSpace;

namespace telroNor
{
    public class AppConfiguration
    {
        AppDataSettings _app_data_settings;

        public AppConfiguration(bool IsCrypted = false)
        {
            _app_data_settings = new AppDataSettings("WeaponOffice.xml", IsCrypted);
        }

        /// <summary>
        /// Any exception from the store is swallowed and reported only as false.
        /// </summary>
        public bool SetAppSettings(string Key, string Value)
        {
            try
            {
                _app_data_settings.SetParameter(Key, Value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// DefaultValue is handed to the store as is.
        /// </summary>
        public string GetAppSettings(string Key, string DefaultValue = null)
        {
            return _app_data_settings.GetParameter(Key, DefaultValue);
        }

        public bool DeleteAppSettings(string Key)
        {
            return _app_data_settings.DeleteParameter(Key);
        }

    }
}
