using System;
using System.Windows.Forms;
using BeltaRo;

namespace InterfaceWoCaisse
{
    /// <summary>
    /// Ouverture de la session de la caisse : session partagée (mySession), contrôle du mot de passe
    /// et changement d'utilisateur par frmLogin.
    /// </summary>
    public static class InitFidelisation
    {
        public class ResultValideLogin
        {
            public bool Ok = false;
            public string ErrorMessage = "";

            public ResultValideLogin()
            {
            }

            public ResultValideLogin(bool ok, string message)
            {
                Ok = ok;
                ErrorMessage = message;
            }
        }

        /// <summary>
        /// Démarre la session partagée (configuration, base, listes, journal) et garde la fenêtre MDI
        /// </summary>
        public static void SetSession(string Poste, Form FrmMdi)
        {
            mySession.InitSession(Poste, "WeaponOffice");
            mySession._frm_mdi = FrmMdi;
        }

        /// <summary>
        /// Contrôle l'utilisateur et son mot de passe ; l'utilisateur reconnu devient celui de la session
        /// </summary>
        public static ResultValideLogin ValideLogin(string Poste, string UserName, string PassWord)
        {
            try
            {
                User user = new User(UserName, PassWord);
                if (user.UserName == null)
                    return new ResultValideLogin(false, user.ErrorMessage);

                mySession.User = user;
                if (Poste != "") mySession.Conf.Poste = Poste;
                return new ResultValideLogin(true, "");
            }
            catch (Exception ex)
            {
                return new ResultValideLogin(false, BeltaRo.Error.GetFullErrorMessage(ex));
            }
        }

        /// <summary>
        /// Affiche la fenêtre de connexion et retourne son résultat
        /// </summary>
        public static ResultValideLogin Login(Form FrmMdi)
        {
            frmLogin frm = new frmLogin(FrmMdi);
            frm.ShowDialog();
            return frm.IdentificationValide;
        }
    }

    public enum TypeOperation { Autonome, Caisse, FicheClient }

    public enum CiviliteClient { Mr, Mme, Mlle }
}
