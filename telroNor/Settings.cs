/*
 * Reads and writes named text parameters in a shared SQL table, parametres_communs by default,
 * through the CBdd helpers. A read opens its own connection and can target another database by
 * swapping the static CBdd.DataBaseName for the duration of the call. A write checks for the name,
 * then inserts or updates through CBdd with a null connection. NeedSynchronise replaces the
 * need_sync row.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;


namespace telroNor
{
  public static class Settings
    {

      /// <summary>
      /// Names of settings keys; only BackupDelay is declared.
      /// </summary>
      public enum SettingsKeys
      {
            BackupDelay
      }

      /// <summary>
      /// Retourne la valeur du paramettre, filtrée par poste et type de fidélité si fournis
      /// </summary>
      public static string GetValueFromParamCommun(string ParamName, string TableName = "parametres_communs", string ConnectionString = "", string DataBaseName="",string  Poste = "",string  TypeFidel = "")
      {
          SqlConnection cnn = null;
          // CBdd.DataBaseName is shared static state changed below, so it is restored on both the
          // success and error paths.
          string OldDbName = CBdd.DataBaseName;
          try
          {
              if (DataBaseName != "") CBdd.DataBaseName = DataBaseName;
              if (ConnectionString == "") ConnectionString = CBdd.ConnectionString;
              cnn = new SqlConnection(ConnectionString);
              cnn.Open();
            DataRow dr = null;
            // When the table is missing, dr stays null and the method returns an empty string
            // instead of throwing.
            if (CBdd.TableExists(TableName,cnn))
              {
              string strSQL = "SELECT str_param FROM " + TableName + " WHERE nom_param = " + CBdd.SqlText(ParamName) + " ";
              if (Poste != "") strSQL += "AND Poste = " + CBdd.SqlText(Poste);
              if (TypeFidel != "") strSQL +=  "AND TypeFidel = " + CBdd.SqlText(TypeFidel);
              dr = CBdd.GetDataRow(strSQL, cnn);
              }
            cnn.Close();
            cnn.Dispose();
            CBdd.DataBaseName = OldDbName;
            if (dr == null) return "";
            // dr[0] is the str_param column, the only column selected.
            return dr[0].ToString();
          }
          catch (Exception Err)
          {
              // Cleanup has its own try because cnn is still null if the constructor or an earlier
              // line failed.
              try
              {
                  cnn.Close();
                  cnn.Dispose();
              }
              catch { }
              cnn = null;
              CBdd.DataBaseName = OldDbName;
              // The original exception is kept as InnerException.
              throw new Exception("Settings.GetValueFromParamCommun",Err);
          }
      }

      /// <summary>
      /// Runs an existence check and then an INSERT or an UPDATE. It returns true or throws, and it
      /// never returns false.
      /// </summary>
      public static bool SetValueToParamCommun(string ParamName, string Value, string TableName = "parametres_communs")
      {
        try
        {
          if (CBdd.ExistRow("SELECT str_param FROM " + TableName + " WHERE nom_param = "  + CBdd.SqlText(ParamName),null) == false)
          {
            //--------------------------------------
            // Insertion d'une nouvelle ligne
            //--------------------------------------
            string SQL = "INSERT INTO " + TableName + " (nom_param, str_param) VALUES (" + CBdd.SqlText(ParamName) + ", " + CBdd.SqlText(Value) + ")";
            CBdd.ExecuteNonQuery(SQL,null);
          }
          else
          {
            //--------------------------------------
            // Mise à jour
            //--------------------------------------
            CBdd.ExecuteNonQuery("UPDATE " + TableName + " SET str_param = " + CBdd.SqlText(Value) + " WHERE nom_param = " + CBdd.SqlText(ParamName),null);
          }
          return true;
        }
        catch (Exception e)
        {
          throw new Exception("Settings.GetValueFromParamCommun", e);
        }
      }

      //-------------------------------------------------
      // Passe la valeur need_sync à 1 dans la table
      // parametres_communs pour demander a l'autre
      // poste de synchroniser
      //-------------------------------------------------
      public static void NeedSynchronise()
      {
          try
          {
              // Deleting first leaves a single need_sync row; LIKE without wildcards matches the
              // name as equality would.
              CBdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param LIKE 'need_sync';");
              CBdd.ExecuteNonQuery("INSERT INTO parametres_communs(str_param,nom_param, poste) VALUES('1','need_sync', 'ALL');");
	    }
          catch (Exception ex)
        {
            // Errors are shown to the user and not rethrown, so callers cannot tell whether the
            // flag was written.
            MessageBox.Show("Erreur NeedSynchronise : " + Error.GetFullErrorMessage(ex));
        }
        }

      
  }
}
