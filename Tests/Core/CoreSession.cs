using System;
using System.IO;
using BeltaRo;

namespace Tests
{
    /// <summary>
    /// Opens the program's session once per test run, as the back office does at start: both
    /// local settings files (BeltaRo's and telroNor's) point at the SQL Server stand-in.
    /// </summary>
    static class CoreSession
    {
        static bool _done;

        public static void Ensure()
        {
            if (_done) return;
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
            var local = new AppDataSettingsSpace.AppLocalSettings("WeaponOffice.xml");
            var data = new AppDataSettingsSpace.AppDataSettings("WeaponOffice.xml", false);
            foreach (var kv in new[] { new[] { "SqlDataSource", "127.0.0.1,12345" }, new[] { "SqlDataBase", "telroNor" }, new[] { "SqlUser", "sa" } })
            {
                local.SetParameter(kv[0], kv[1]);
                data.SetParameter(kv[0], kv[1]);
            }
            mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
            _done = true;
        }

        public static object Scalar(string sql)
        {
            var row = mySession.Cbdd.GetDataRow(sql);
            return row == null ? null : row[0];
        }
    }
}
