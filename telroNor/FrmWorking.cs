using System.Windows.Forms;

namespace telroNor
{
    /// <summary>
    /// Fenêtre "veuillez patienter" des écrans telroNor : celle de BeltaRo, la fenêtre à
    /// réactiver étant donnée à Cacher.
    /// </summary>
    public class FrmWorking : BeltaRo.FrmWorking
    {
        public FrmWorking() : base(null)
        {
        }

        public void Cacher(Form FrmToFocus)
        {
            Cacher();
            try
            {
                FrmToFocus.Focus();
            }
            catch { }
        }
    }
}
