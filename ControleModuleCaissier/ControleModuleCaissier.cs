/*
 * Opens the cashier window as a modal dialog and copies its Tag and Result onto this control for
 * the caller.
 */
using System;
using System.Windows.Forms;

namespace ControleModuleCaissier
{
    public partial class ControleModuleCaissier : UserControl
    {
        public ControleModuleCaissier()
        {
            InitializeComponent();
        }


        public bool ShowFrmCaisse(bool ShowFicheOnly=false)
        {
            var f = new FrmModuleCaissier();             
            f.ShowFicheOnly = ShowFicheOnly; 
            try
            {
                // Cleared first so a stale Tag from an earlier run is never reported; true below
                // means only that the dialog closed without an exception.
                this.Tag = null;
                
                f.ShowDialog();
                this.Tag = f.Tag;
                Result = f.Result;

                return true;
            }
            catch (Exception ex)
            {
                BeltaRo.mySession.Error.WriteError("Erreur ShowFrmCaisse de Form1", ex, false);
                Result = null;
                this.Tag = null;
                return false;
            }
        }
    }
}
