/*
 * Reads and writes string and integer settings in the current user's registry hive, creating a
 * missing key with its default value on first read. The GetSettings and SetSettings pairs build
 * the path Software\AppName\RootKey, and the integer versions convert and delegate to the string
 * ones. CreateRegistryKey is the shared helper that creates the key and writes one value. Failures
 * in it, GetKeyValue and DeleteKey go to Error.ZalsaDex.WriteError and come back as null or false
 * instead of being thrown.
 */
using System;
using Microsoft.Win32;


namespace telroNor
{
  public class  RegEdit
  {
      /// <summary>
      /// Creates or opens RootKey under HKEY_CURRENT_USER and writes Key=DefaultValue, overwriting
      /// any existing value; returns the writable key, or null on failure.
      /// </summary>
      private static RegistryKey  CreateRegistryKey(string RootKey,string Key,string DefaultValue)
      {
          try
        {
          RegistryKey rKey = Registry.CurrentUser;
          RegistryKey sKey = rKey.CreateSubKey(RootKey);
          if (sKey == null) return null;
          sKey.SetValue(Key, DefaultValue);
          return sKey;
	    }
          catch (Exception err)
          {
            Error.ZalsaDex.WriteError("ToolBox.CreateRegistryKey",err,false);
            return null;
          }
      }


      /// <summary>
      /// A missing RootKey under HKey is created under HKEY_CURRENT_USER, not under HKey, and
      /// DefaultValue is returned; any exception returns null rather than DefaultValue.
      /// </summary>
      public static Object GetKeyValue(RegistryKey HKey,string RootKey, string Key, string DefaultValue = "")
      {
        try
        {
          RegistryKey sKey = HKey.OpenSubKey(RootKey);
          if (sKey == null)
          {
            sKey = CreateRegistryKey(RootKey, Key, DefaultValue);
            return DefaultValue;
          }

          // The cast throws if the stored value is not a string, such as a DWORD, and the catch
          // then returns null.
          String sValue = (String)sKey.GetValue(Key);
          if (sValue == null)
          {
              CreateRegistryKey(RootKey, Key, DefaultValue);
          }
          // The re-read only sees the default written by CreateRegistryKey when HKey is the
          // current-user hive; otherwise it still yields null.
          sValue = (String)sKey.GetValue(Key);
          return sValue;
	    }
          catch (Exception err)
          {
            Error.ZalsaDex.WriteError("ToolBox.GetKeyValue",err,false);
            return null;
          }
      }

      /// <summary>
      /// Permet d'effacer le contenu des sous clés
      /// RootKey : La sous clé a constuire HKEY_CURRENT_USER\\Software\\ + RootKey 
      /// </summary>
      public static bool DeleteKey(String RootKey)
      {
        try
        {
          RegistryKey rKey = Registry.CurrentUser;
          // DeleteSubKeyTree throws when the key is absent, so a missing key returns false.
          rKey.DeleteSubKeyTree("Software\\" + RootKey);
          return true;
	    }
          catch (Exception err)
          {
            Error.ZalsaDex.WriteError("ToolBox.GetKeyValue",err,false);
            return false;
          }
      }
      /// <summary>
      /// Retourne la valeur d'une clé dans la branche de registre : HKEY_CURRENT_USER
      /// </summary> 
      public static Int32 GetSettings(String AppName, String RootKey, String Key, int DefaultValue)
      {
        //---------------------------------------------
        // Recuperation de la valeur de la clé
        // Dans la clé : HKEY_CURRENT_USER\Software
        //---------------------------------------------
        Int32 SettingValue = Convert.ToInt32(GetSettings(AppName,RootKey, Key, DefaultValue.ToString()));
        // Non-numeric registry text makes Convert.ToInt32 throw to the caller; a default of 5 goes
        // out as "5" and comes back as 5.
        return SettingValue;
      } // methode GetSettings

      /// <summary>
      /// A missing key is created holding Key=DefaultValue. An existing key that lacks the value
      /// makes GetValue return DefaultValue without writing it.
      /// </summary>
      public static String GetSettings(String AppName, String RootKey, String Key, String DefaultValue)
      {
        //---------------------------------------------
        // Recuperation de la valeur de la clé
        // Dans la clé : HKEY_CURRENT_USER\Software\Key
        //---------------------------------------------
        RegistryKey rKey = Registry.CurrentUser;
        RegistryKey sKey = rKey.OpenSubKey("Software\\" + AppName + "\\" + RootKey);
        if (sKey == null)
        {
          sKey = CreateRegistryKey("Software\\" + AppName + "\\" + RootKey, Key, DefaultValue);
          return DefaultValue;
        }
        sKey = rKey.OpenSubKey("Software\\" + AppName + "\\" + RootKey);
        String SettingValue = sKey.GetValue(Key, DefaultValue).ToString();
        return SettingValue;
      }// methode GetSettings

      /// <summary>
      /// Integers are stored in string form, which GetSettings(int) reads back with
      /// Convert.ToInt32.
      /// </summary>
      public static bool SetSettings(String AppName, String RootKey, String Key, Int32 Value)
      {
        //---------------------------------------------
        // Enregistrement de la valeur de la clé
        // Dans la clé : HKEY_CURRENT_USER\Software\Key
        //---------------------------------------------
          return SetSettings(AppName, RootKey, Key,Value.ToString());
      }// methode SetSettings

      public static bool SetSettings(String AppName, String RootKey, String Key, String Value)
      {
        //---------------------------------------------
        // Enregistrement de la valeur de la clé
        // Dans la clé : HKEY_CURRENT_USER\Software\Key
        //---------------------------------------------
        RegistryKey rKey = Registry.CurrentUser;
        RegistryKey sKey = rKey.OpenSubKey("Software\\" + AppName + "\\" + RootKey, true);
        if (sKey == null)
        {
          // CreateRegistryKey already writes Value, so no further SetValue is needed; false means
          // creation failed.
          sKey = CreateRegistryKey("Software\\" + AppName + "\\" + RootKey, Key, Value);
          return (sKey == null ? false : true);
        }
        // Null becomes an empty string because SetValue rejects a null value.
        if (Value == null) Value = "";
        sKey.SetValue(Key, Value); 
        return true;
      }// methode SetSettings

    
  }
}
