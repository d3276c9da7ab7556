/*
 * Detects pending update files in the temporary update folder and, when there are any, starts the
 * external AutoMaj.exe with the establishment id as its argument. MajDispos only checks for one
 * executable in that folder. CheckMajFiles treats any file there as an update, may ask the user
 * first, and sets IsRunning before starting the process. CheckMajFiles logs any exception and
 * shows it in a message box, then returns false instead of rethrowing.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ControleMessageBox;

namespace BeltaRo
{
    public class MajWo
    {
        #region Variables

        /// <summary>
        /// Set to true just before the updater starts; nothing in this class resets it.
        /// </summary>
        public bool IsRunning = false;

        ControleMessageBox.ControleMessageBox ctlMessageBox = new ControleMessageBox.ControleMessageBox(); 

        #endregion

        #region Constructeur

        public MajWo() { } 

        #endregion

        #region Méthodes

        public bool MajDispos()
        {
            string Exe = Names.PATH_TEMP_MAJ + "\\WeaponOffice.exe";

            return System.IO.File.Exists(Exe);
        }

        public bool CheckMajFiles(int IdEtab, bool ShowMessage = false)
        {
            Error oErr = new Error("Errors", TypeWritingLogAndError.WriteErrorOnly);
            try
            {
                string[] Files = System.IO.Directory.GetFiles(Names.PATH_TEMP_MAJ);
                // An empty folder returns false without prompting.
                if (Files.Length == 0)
                    return false;

                if (ShowMessage)
                {
                    if (ctlMessageBox.ShowMessage("Des mises à jours de Weapon Office sont disponnibles, voulez-vous les installer ?",
                        "Mise à jour", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return false;
                }

                IsRunning = true;
                ProcessStartInfo oInfos = new ProcessStartInfo("AutoMaj.exe", IdEtab.ToString());
                Process oProcess = Process.Start(oInfos);

                return true;
            }
            catch (Exception ex)
            {
                oErr.WriteError("CheckMajFiles", ex, false);
                ctlMessageBox.ShowMessage("Erreur : " + Error.GetFullErrorMessage(ex), "ATTENTION", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        } 
 
        #endregion
    }
}
