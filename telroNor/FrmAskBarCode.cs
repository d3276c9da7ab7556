using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Saisie du badge d'un client telroNor : la fenêtre FidelTools, qui répond en mode CNIL
    /// par DialogResult.OK et Tag = "type;code" (ou "code" sans type choisi).
    /// </summary>
    public class FrmAskBarCode : FidelTools.FrmAskBarCode
    {
        private bool _cnil_affect_mode = false;

        public FrmAskBarCode(Client client) : base(null, ShowFidelites.Show)
        {
        }

        public void SetCNILAffectMode()
        {
            _cnil_affect_mode = true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (_cnil_affect_mode && CB != null)
            {
                Tag = string.IsNullOrEmpty(TypeFidel) ? CB.BarCode : TypeFidel + ";" + CB.BarCode;
                DialogResult = DialogResult.OK;
            }
            base.OnFormClosing(e);
        }
    }
}
