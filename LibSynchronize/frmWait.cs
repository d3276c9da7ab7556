using System.Windows.Forms;

namespace LibSynchronize
{
    /// <summary>
    /// Fenêtre d'attente affichée par Synchronize.StopThreads pendant l'arrêt des tâches
    /// </summary>
    public partial class frmWait : Form
    {
        public frmWait()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Libellé de la tâche en cours d'arrêt
        /// </summary>
        public string txtTask
        {
            get { return lblTask.Text; }
            set { lblTask.Text = value; }
        }
    }
}
