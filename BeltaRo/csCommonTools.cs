/*
 * Helper methods for a Windows Forms app. They toggle the touch keyboard process and the tablet
 * input service, find or kill other copies of the running executable, strip accents, and parse
 * font strings. They also retry an action until a timeout and look up a first name's day in a text
 * file. The rest recolor controls and run SQL batches, through the session database connection,
 * that remove duplicate history and cheque rows. WaitForOperation depends on the busy-wait Sleep,
 * DateDeLaFete on convertirChaineSansAccent, and the two delete methods share ctlMessageBox to
 * report errors.
 */
using System;
using System.Text;
using System.Windows.Forms;
using ControleMessageBox;
using System.Drawing;
using System.ServiceProcess;
using ControleWaitProcess;
using System.Data.SqlClient;

namespace BeltaRo
{
    public class csCommonTools
    {
        public string RAD_SQL_CAMPAGNES = "@@&&_"; //campagnes

        /// <summary>
        /// Used only by DeleteDoublonsHistoriques and DeleteDoublonsCheques to show database errors
        /// to the user.
        /// </summary>
        private ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox();

        /// <summary>
        /// Close kills the first process named TabTip, and when none runs the [0] index throws and
        /// the empty catch hides it. Open starts TabTip.exe from a fixed path. Every failure is
        /// silent.
        /// </summary>
        public void ActivateClavierVirtuelWindows(OpenClavierVirtuel Activated)
        {
            try 
            {
                if (Activated == OpenClavierVirtuel.Close)
                {
                    System.Diagnostics.Process myprocess = System.Diagnostics.Process.GetProcessesByName("TabTip")[0];
                    myprocess.Kill();
                }
                if (Activated == OpenClavierVirtuel.Open)
                {
                    System.Diagnostics.Process.Start(@"C:\Program Files\Common Files\Microsoft shared\ink\TabTip.exe");
                }
            }
            catch{}
        }

        /// <summary>
        /// Starts TabletInputService when enabling and it is stopped or stopping, and stops it when
        /// disabling and it is running. Other states, such as a pending start, are left alone, and
        /// errors such as a missing service or missing rights are swallowed.
        /// </summary>
        public void EnableClavierTactileWindows(bool Enabled)
        {
            try 
            {
                ServiceController service = new ServiceController("TabletInputService");

                if (Enabled && (service.Status.Equals(ServiceControllerStatus.Stopped) || service.Status.Equals(ServiceControllerStatus.StopPending)))
                {
                    service.Start();
                }
                else if (!Enabled && service.Status.Equals(ServiceControllerStatus.Running))
                {
                    service.Stop();
                }
            }
            catch{}
        }

        public bool AppInstanceInProgress()
        {
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // The current process is part of this list, so a count above one means at least one
            // other copy is running.
            if (System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName).Length > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Kills every process with the same name as this one except the current process, matched
        /// by Id. The catch wraps the whole loop, so one failing Kill stops the remaining kills and
        /// is logged.
        /// </summary>
        public void KillAllCurrentProcesses()
        {
            try
            {
                if (this.AppInstanceInProgress())
                {
                    System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    System.Diagnostics.Process[] appsToKill = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
                    foreach (System.Diagnostics.Process a in appsToKill)
                    {
                        if (a.Id != currentProcess.Id)
                            a.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                mySession.Error.WriteError("Common.KillAllCurrentProcesses", ex, false);
            }
        }

        /// <summary>
        /// Swaps each character of accents for the character at the same index in sansAccent, so
        /// both strings must stay the same length and order. For example "Émile" becomes "Emile".
        /// Characters absent from the table stay as they are, and a null input throws.
        /// </summary>
        public string ConvertirChaineSansAccent(string chaine)
        {
            string accents = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç";
            string sansAccent = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc";
            char[] plainChars = sansAccent.ToCharArray();
            char[] accentedChars = accents.ToCharArray();
            for (int i = 0; i < accents.Length; i++)
            {
                chaine = chaine.Replace(accentedChars[i].ToString(), plainChars[i].ToString());
            }
            return chaine;
        }

        /// <summary>
        /// Expects "family;size;style", for example "Arial;12pt;Bold" gives Arial 12 bold. With
        /// fewer than three parts, a null value or a size that float.Parse cannot read under the
        /// current culture, the default font is returned. An unknown style name, including a
        /// combined one, falls back to Regular.
        /// </summary>
        public Font getFontFromString(string value, Font DefaultFont)
        {
            try
            {
                string[] str = value.Split(';');
                if (str.Length < 3)
                    return DefaultFont;
                FontStyle fs = FontStyle.Regular;
                switch (str[2].Trim())
                {
                    case "Bold":
                        fs = FontStyle.Bold;
                        break;
                    case "Italic":
                        fs = FontStyle.Italic;
                        break;
                    case "Regular":
                        fs = FontStyle.Regular;
                        break;
                    case "Strikeout":
                        fs = FontStyle.Strikeout;
                        break;
                    case "Underline":
                        fs = FontStyle.Underline;
                        break;
                }
                return new Font(str[0], float.Parse(str[1].Replace("pt", "")), fs);
            }
            catch
            {
                return DefaultFont;
            }
        }

        /// <summary>
        /// Busy-waits on the calling thread, using CPU and processing no window messages, until
        /// strictly more than the given milliseconds have passed. A value of zero or below returns
        /// as soon as the clock has moved.
        /// </summary>
        public void Sleep(int milliseconds)
        {
            DateTime start = System.DateTime.Now;
            while (true)
            {
                TimeSpan tmspDuration = System.DateTime.Now.Subtract(start);
                if (tmspDuration.TotalMilliseconds > milliseconds)
                    return;
            }
        }


        /// <summary>
        /// The optional argument lets one delegate type serve both WaitForOperation overloads.
        /// </summary>
        public delegate void WaitForOperationHandler(string arg = null);

        public bool WaitForOperation(WaitForOperationHandler Func,int TimeOut, int WaitBetweenTry = 30000)
        {
            return WaitForOperation(Func, null, TimeOut, WaitBetweenTry);
        }

        /// <summary>
        /// Calls Func repeatedly until one call returns without throwing, discarding the exceptions
        /// of failed calls. TimeOut is in seconds and WaitBetweenTry in milliseconds, and the
        /// timeout is checked only after a failure, before sleeping. With TimeOut 60 and the
        /// default 30000, a call failing every time runs at about 0, 30 and 60 seconds, and the
        /// third failure throws. Success always returns true, and failure surfaces only as an
        /// exception.
        /// </summary>
        public bool WaitForOperation(WaitForOperationHandler Func, string arg, int TimeOut, int WaitBetweenTry=30000)
        {
            try
            {
                DateTime InitTime = System.DateTime.Now;
                while (true)
                {
                    //on essaie l'operation
                    try
                    {
                        // A null arg calls Func with its default parameter, which is also null, so
                        // both branches pass null in that case.
                        if(arg!=null)
                            Func(arg);
                        else
                            Func();
                        break;
                    }
                    catch
                    {

                    }
                    //on calcul la durée
                    TimeSpan tmspDuration = System.DateTime.Now.Subtract(InitTime);
                    //on arrete si le delai est dépassé
                    if (tmspDuration.TotalSeconds > TimeOut)
                    {
                        // The message names the delegate's method and its argument, so the caller
                        // can tell which retried operation gave up.
                        throw (new Exception("Delai dépassé pour l'opération '" + Func.Method.Name + "(" + (arg==null?"":arg) + ")'"));
                    }
                    //on attend pour un nouveau essai
                    Sleep(WaitBetweenTry);
                }

                //ok
                return true;
            }
            catch (Exception ex)
            {
                // Rewraps the timeout exception with a prefix, keeping it as the inner exception.
                throw new Exception("Common.WaitForOperation : " + ex.Message, ex);
            }
        }

        public void NeedSynchronise()
        {
            try
            {
                // Deleting first leaves exactly one need_sync row after the insert, set to '1' for
                // poste 'ALL'. Any database error is ignored.
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param LIKE 'need_sync';");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs(str_param,nom_param, poste) VALUES('1','need_sync', 'ALL');");
            }
            catch { }
        }

        public string convertirChaineSansAccent(string chaine)
        {
            string accents = "ÀÁÂÃÄÅàáâãäåÒÓÔÕÖØòóôõöøÈÉÊËèéêëÌÍÎÏìíîïÙÚÛÜùúûüÿÑñÇç";
            string sansAccent = "AAAAAAaaaaaaOOOOOOooooooEEEEeeeeIIIIiiiiUUUUuuuuyNnCc";
            char[] plainChars = sansAccent.ToCharArray();
            char[] accentedChars = accents.ToCharArray();
            for (int i = 0; i < accents.Length; i++)
            {
                chaine = chaine.Replace(accentedChars[i].ToString(), plainChars[i].ToString());
            }
            return chaine;
        }

        /// <summary>
        /// Reads prenoms.txt beside the executable in the default encoding. It keeps lines that,
        /// lower-cased and without accents, start with the given name followed by a comma. A match
        /// needs four comma-separated fields, with the day in the third and the month in the
        /// fourth. For example "..,12,3" gives 12 March 1901 as a culture-dependent short date. A
        /// later matching line overwrites an earlier one, and with no valid match or an unreadable
        /// file the result is "".
        /// </summary>
        public string DateDeLaFete(string Prenom)
        {
            //recherche parmis les prénoms
            string date = "";

            //lecture du fichier text
            try 
            {
                System.IO.StreamReader fichier = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + "\\prenoms.txt", System.Text.Encoding.Default);
                string ligne = "";
                while ((ligne = fichier.ReadLine()) != null)
                {
                    // The trailing comma stops a name like "Jean" from matching a line for
                    // "Jeanne".
                    if (convertirChaineSansAccent(ligne.ToLower()).StartsWith(convertirChaineSansAccent(Prenom.ToLower())+","))
                    {
                        try
                        {
                            string[] tab = ligne.Split(',');
                            if (tab.Length == 4)
                            {
                                int mois = 0;
                                int jour = 0;
                                jour = int.Parse(tab[2]);
                                mois = int.Parse(tab[3]);
                                // A zero day or month gives a zero product, so that line is
                                // skipped.
                                if (jour * mois != 0)
                                {
                                    // 1901 is not a leap year, so a line for 29 February throws
                                    // and is skipped by the inner catch.
                                    date = new System.DateTime(1901, mois, jour).ToShortDateString();
                                }
                            }
                        }
                        catch {}
                    }
                }
            }
            catch{}

            return date;
        }

        public void ChangerPourFondActif(Control ctrl)
        {
            try 
            {
                // Applies the session's configured background and text colors. Errors, for example
                // unloaded settings, are ignored.
                ctrl.BackColor = mySession.ParamsCommuns.FontAndSettings.Backcolor;
                ctrl.ForeColor = mySession.ParamsCommuns.FontAndSettings.ForeColor;
            }
            catch { }
        }

        public void ChangerPourFondInactif(Control ctrl)
        {
            try
            {
                // Only the background goes back to white, and the text color set by
                // ChangerPourFondActif stays.
                ctrl.BackColor = System.Drawing.Color.White;
            }
            catch { }
        }

        private string DeleteDoublonsHistoriquesRequest(string TableName = "historique")
        { 
            return "DECLARE @ID_CLI INT, @NB_HIS INT, @VALEUR FLOAT" + System.Environment.NewLine
                                + "DECLARE @YEAR INT, @MONTH INT, @DAY INT" + System.Environment.NewLine
                                + "DECLARE @PT INT" + System.Environment.NewLine
                                + "SET @NB_HIS = 0"+ System.Environment.NewLine
                                + "SET @PT = 0"+ System.Environment.NewLine
                                + "DECLARE CURS_GEN CURSOR"  + System.Environment.NewLine
                                + "FOR"  + System.Environment.NewLine
                                + "SELECT client_his AS IdCli, COUNT (*) as NB, DATEPART(year, date_his) AS year, DATEPART (month, date_his) AS Month, DATEPART (DAY, date_his) AS day, valeur_his AS Montant" + System.Environment.NewLine
                                + "    FROM " + TableName + " WHERE type_his = 2" + System.Environment.NewLine
                                + "    GROUP BY DATEPART(year, date_his), DATEPART(month, date_his), DATEPART(DAY, date_his), client_his, valeur_his"+ System.Environment.NewLine
                                + "ORDER BY nb desc" + System.Environment.NewLine
                                + "OPEN CURS_GEN" + System.Environment.NewLine
                                + "FETCH NEXT FROM CURS_GEN INTO @ID_CLI, @NB_HIS, @YEAR, @MONTH, @DAY, @VALEUR" + System.Environment.NewLine
                                + "WHILE @@FETCH_STATUS = 0" + System.Environment.NewLine
                                + "BEGIN" + System.Environment.NewLine
                                + "    IF @NB_HIS = 1 BREAK" + System.Environment.NewLine
                                + "    SET @PT = @PT + 1" + System.Environment.NewLine
                                + "    DELETE FROM " + TableName + System.Environment.NewLine
                                + "       WHERE client_his = @ID_CLI AND type_his = 2" + System.Environment.NewLine
                                + "        AND DATEPART(year, date_his) = @YEAR AND DATEPART(month, date_his) = @MONTH AND DATEPART(DAY, date_his) = @DAY" + System.Environment.NewLine
                                + "        AND valeur_his = @VALEUR" + System.Environment.NewLine
                                + "        AND id_his<>(SELECT TOP 1 id_his FROM " + TableName + " WHERE client_his = @ID_CLI AND type_his = 2 AND valeur_his = @VALEUR " + System.Environment.NewLine
                                + "        AND DATEPART(year, date_his) = @YEAR AND DATEPART(month, date_his) = @MONTH AND DATEPART(DAY, date_his) = @DAY)" + System.Environment.NewLine
                                + "    FETCH NEXT FROM CURS_GEN INTO @ID_CLI, @NB_HIS, @YEAR, @MONTH, @DAY, @VALEUR"  + System.Environment.NewLine
                                + "END"  + System.Environment.NewLine
                                + "CLOSE CURS_GEN"  + System.Environment.NewLine
                                + "DEALLOCATE CURS_GEN"  + System.Environment.NewLine
                                + "SELECT @PT";
        }

        /// <summary>
        /// On any error it shows the message to the user, writes it to the "Errors" log and returns
        /// -1.
        /// </summary>
        public int DeleteDoublonsHistoriques(string TableName = "historique")
        {
            try
            {
                return mySession.Cbdd.ExecuteNonQuery(DeleteDoublonsHistoriquesRequest(TableName));
            }
            catch (Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                new Error("Errors", TypeWritingLogAndError.WriteErrorOnly).WriteError("DeleteDoublonsHistoriques", ex, false);
                return -1;
            }
        }

        public string DeleteDoublonsChequesRequest(string TableName = "cheques")
        {
            return "DECLARE @PT INT" + System.Environment.NewLine
                                + "SET @PT = 0"+ System.Environment.NewLine
                                + "DECLARE @REAL_CHQ INT"+ System.Environment.NewLine
                                + "DECLARE @NB_CHQ INT" + System.Environment.NewLine
                                + "SET @REAL_CHQ = 0"+ System.Environment.NewLine
                                + "SET @NB_CHQ = 0"+ System.Environment.NewLine
                                + "DECLARE CURS_GEN CURSOR" + System.Environment.NewLine
                                + "FOR"+ System.Environment.NewLine
                                + "    SELECT real_id_chq AS REAL_CHQ, COUNT (*) as NB FROM "+ TableName +" WHERE cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire' GROUP BY real_id_chq ORDER BY NB DESC"+ System.Environment.NewLine
                                + "OPEN CURS_GEN"+ System.Environment.NewLine
                                + "FETCH NEXT FROM CURS_GEN INTO @REAL_CHQ, @NB_CHQ"+ System.Environment.NewLine
                                + "WHILE @@FETCH_STATUS = 0"+ System.Environment.NewLine
                                + "BEGIN"+ System.Environment.NewLine
                                + "    IF @NB_CHQ = 1 BREAK" + System.Environment.NewLine
                                + "    SET @PT = @PT + 1"+ System.Environment.NewLine
                                + "    DELETE FROM " + TableName + " WHERE real_id_chq = @REAL_CHQ AND (cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire') AND id_chq<>(SELECT TOP 1 id_chq FROM " + TableName + " WHERE real_id_chq = @REAL_CHQ AND (cadeau_chq like 'Fidélité' OR cadeau_chq like 'Anniversaire'))"+ System.Environment.NewLine
                                + "    FETCH NEXT FROM CURS_GEN INTO @REAL_CHQ, @NB_CHQ"+ System.Environment.NewLine
                                + "END"+ System.Environment.NewLine
                                + "CLOSE CURS_GEN"+ System.Environment.NewLine
                                + "DEALLOCATE CURS_GEN"+ System.Environment.NewLine
                                + "SELECT @PT";

        }

        /// <summary>
        /// Error handling matches DeleteDoublonsHistoriques: the user sees the message, the error
        /// goes to the "Errors" log and the method returns -1.
        /// </summary>
        public int DeleteDoublonsCheques(string TableName = "cheques")
        {
            try
            {
                return mySession.Cbdd.ExecuteNonQuery(DeleteDoublonsChequesRequest(TableName));
            }
            catch(Exception ex)
            {
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                new Error("Errors", TypeWritingLogAndError.WriteErrorOnly).WriteError("DeleteDoublonsCheques", ex, false);
                return -1;
            }
        }
    }
}
