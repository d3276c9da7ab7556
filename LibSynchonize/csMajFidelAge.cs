/*
 * Moves clients between loyalty levels by age when multi-level loyalty is enabled. DoJobSync loads
 * each perso_fidel_ parameter together with its matching _valeur age and keeps them in name order.
 * It then walks the levels from last to first and moves clients of level i whose age reaches level
 * i-1's age into level i-1, swapping the perso flag columns as it goes. IsActive guards against
 * overlapping runs and is cleared in finally.
 */
using System;
using System.Data;
using System.Collections.Generic;

using BeltaRo;

namespace LibSynchonize
{
    public partial class csMajFidelAge
    {
        public void DoJobSync(mThread ParentThread)
        {
            if (ParentThread.IsActive)
                return;
            try
            {
                ParentThread.IsActive = true;
                if (mySession.ParamsCommuns.CodeEtablissement <= 0)
                {
                    return;
                }

                if (!mySession.Conf.IsMultiFidelisation)
                    return;

                List<csPerso> persos = new List<csPerso>();

                string wQuery = "SELECT nom_param, str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' ORDER BY nom_param";
                DataRowCollection dr = mySession.Cbdd.GetDataRows(wQuery);
                if (dr == null)
                    return;

                foreach (DataRow row in dr)
                {
                    string wPerso = row[0].ToString();
                    // For perso_fidel_1, inserting at position 11 gives perso_fidel_valeur_1, the
                    // parameter that holds that level's age; a level without one is skipped.
                    wQuery = "SELECT str_param FROM parametres_communs WHERE nom_param LIKE '" + SqlText(wPerso.Insert(11, "_valeur")) + "'";
                    DataRow drValeur = mySession.Cbdd.GetDataRow(wQuery);

                    if (drValeur == null)
                        continue;

                    int wAge = 0;
                    int.TryParse(drValeur[0].ToString(), out wAge);

                    // Index is the single character after perso_fidel_, such as 1, and names the
                    // perso_1_cli column.
                    string wIndex = wPerso.Substring(12, 1);
                    persos.Add(new csPerso(row[1].ToString(), drValeur[0].ToString(), wIndex));
                }

                // Walking downward lets a client moved from level i be checked again against level
                // i-2 in the same run. With ages 60, 40 and 30 on levels 0, 1 and 2, a 65-year-old
                // on level 2 moves to level 1 at i=2 and then to level 0 at i=1.
                for (int i = persos.Count - 1; i > 0; i--)
                {
                    int wMinAge;
                    // A non-numeric age on the target level skips that step.
                    if (!int.TryParse(persos[i - 1].Age, out wMinAge))
                        continue;

                    wQuery = "SELECT * FROM CLIENTS WHERE TypeFidel_cli = '" + SqlText(persos[i].TypeFidel) + "' AND age_cli >= " + wMinAge.ToString();
                    dr = mySession.Cbdd.GetDataRows(wQuery);
                    if (dr == null)
                        continue;

                    foreach (DataRow row in dr)
                    {
                        wQuery = "UPDATE Clients SET TypeFidel_cli = '" + SqlText(persos[i - 1].TypeFidel) + "', perso_" + persos[i].Index + "_cli = 0, perso_" + persos[i - 1].Index + "_cli = 1 WHERE id_cli = " + row["id_cli"].ToString();
                        mySession.Cbdd.ExecuteNonQuery(wQuery);
                    }
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("SetFidelisationAge", ex, false);
            }
            finally
            {
                ParentThread.IsActive = false;
            }

        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal, so l'an
            // becomes l''an; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private Error _error = new Error("Errors", TypeWritingLogAndError.Everyday);

        private class csPerso
        {
            public string TypeFidel;
            public string Age;
            public string Index;

            public csPerso(string typeFidel, string age, string index)
            {
                TypeFidel = typeFidel;
                Age = age;
                Index = index;
            }
        }
    }
}
