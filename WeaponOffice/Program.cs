using System;
using System.Windows.Forms;
using BeltaRo;
using LibSynchonize;

namespace WeaponOffice
{
    /// <summary>
    /// Démarrage du back office : session, mise à jour de la base, login, tâches de fond, puis le
    /// module caissier (rouvert sur le login après un changement d'utilisateur).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            mySession.InitSession("", "WeaponOffice", ApplicationFrom.Wo);
            ManageConfig.AlterConfigOld();

            Synchronize synchro = null;
            ControleModuleCaissier.ControleModuleCaissier ctlCaisse = new ControleModuleCaissier.ControleModuleCaissier();
            do
            {
                InterfaceWoCaisse.frmLogin frm = new InterfaceWoCaisse.frmLogin(null);
                frm.ShowDialog();
                if (!frm.IdentificationValide.Ok)
                    break;
                mySession.AppFrom = ApplicationFrom.Wo;

                // Les tâches de fond démarrent après le premier login (index 0 = synchronisation,
                // l'ordre attendu par StopThreads).
                if (synchro == null)
                {
                    synchro = new Synchronize();
                    synchro.AddSynchronizeThread(ThreadSynchro.Synchronize, "Synchronize", "Synchronisation", 5 * 60 * 1000);
                    synchro.AddSynchronizeThread(ThreadSynchro.Backup, "Backup", "Sauvegarde", 60 * 60 * 1000);
                    synchro.AddSynchronizeThread(ThreadSynchro.AutoMaj, "AutoMaj", "Mises à jour", 60 * 60 * 1000);
                    synchro.AddSynchronizeThread(ThreadSynchro.MajFidelAge, "MajFidelAge", "Fidélités par âge", 60 * 60 * 1000);
                }
                ctlCaisse.ShowFrmCaisse(false);
            }
            while (ctlCaisse.Tag != null && ctlCaisse.Tag.ToString() == "LOGIN");

            if (synchro != null)
                synchro.StopThreads(true);
        }
    }
}
