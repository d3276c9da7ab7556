using System;
using System.Windows.Forms;
using BeltaRo;

namespace ControleAskIp
{
    /// <summary>
    /// Demande l'adresse du serveur SQL et le nom de la base, puis réécrit les paramètres locaux de connexion.
    /// </summary>
    public partial class ControleAskIp : UserControl
    {
        public delegate void SetIpkHandler(object sender, IpServerArgs e);
        public event SetIpkHandler SetIp;

        public ControleAskIp()
        {
            InitializeComponent();
        }

        //  Affiche la saisie avec les valeurs actuelles
        public void AskIp()
        {
            txtServerSql.Text = mySession.Conf.LocalSettings.GetParameter("SqlDataSource", "");
            txtBddName.Text = mySession.Conf.LocalSettings.GetParameter("SqlDataBase", "");
            this.Size = new System.Drawing.Size(330, 110);
            this.Visible = true;
            this.BringToFront();
            txtServerSql.Focus();
        }

        //  Ecrit le serveur, la base et le compte dans les paramètres locaux et dans les lignes du poste de
        //  parametres_communs, d'où FrmPreferences réécrit le fichier local à sa fermeture
        public bool ChangeIpSqlServer(IpServerArgs e)
        {
            try
            {
                mySession.Conf.LocalSettings.SetParameter("SqlDataSource", e.SqlServer);
                mySession.Conf.LocalSettings.SetParameter("SqlDataBase", e.BddName);
                mySession.Conf.LocalSettings.SetParameter("SqlUser", e.User);
                mySession.Conf.LocalSettings.SetParameter("SqlPwd", e.Pwd);
                mySession.ParamsCommuns.SetValueToParamCommun("SqlDataSource", e.SqlServer, mySession.Conf.Poste);
                mySession.ParamsCommuns.SetValueToParamCommun("SqlDataBase", e.BddName, mySession.Conf.Poste);
                mySession.ParamsCommuns.SetValueToParamCommun("SqlUser", e.User, mySession.Conf.Poste);
                mySession.ParamsCommuns.SetValueToParamCommun("SqlPwd", e.Pwd, mySession.Conf.Poste);
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void btValider_Click(object sender, EventArgs e)
        {
            this.Visible = false;
            if (SetIp != null)
                SetIp(this, new IpServerArgs(txtBddName.Text, txtServerSql.Text,
                    mySession.Conf.LocalSettings.GetParameter("SqlUser", ""), mySession.Conf.LocalSettings.GetParameter("SqlPwd", "")));
        }

        private void btAnnuler_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }
    }
}
