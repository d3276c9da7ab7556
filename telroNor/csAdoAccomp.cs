/*
 * Holds the controls for a minor accompanied by an adult: whether the check is active, which
 * identity and signature scans each party needs, the scanner settings, and the client and role
 * involved. Both constructors load these settings from shared parameters first. GetIdAccomp then
 * opens the accompanying dialog and reports its outcome.
 */
using System;

namespace telroNor
{
    public class csAdoAccomp
    {
        #region Variables
        public Client Client { get; set; }
        public bool Actif = false;
        public bool AdoScanSign = false;
        public bool AdoScanIdent = false;
        public bool AccompScanIdent = false;
        public bool AccompScanSign = false;
        public string ScannerId = "";
        public string ScannerSign = "";
        public int CodeIdentity = -1;
        public TypeAdoAccomp TpAdoAccomp;
        #endregion

        #region Enum
        public enum TypeAdoAccomp { Accompagnant, Adolescent };
        public enum TypeImage { Identity, Sign };
        #endregion

        #region Constructors

        public csAdoAccomp(Client client, TypeAdoAccomp tpAdoaccomp)
        {
            InitAdoAccomp();
            this.Client = client;
            TpAdoAccomp = tpAdoaccomp;
        }

        public csAdoAccomp()
        {
            InitAdoAccomp();
            this.Client = null;
        }

        /// <summary>
        /// Each flag is true only when its parameter in parametres_communs equals "1"; any other
        /// value gives false.
        /// </summary>
        private void InitAdoAccomp()
        {
            //Garder un contrôle global par le poste de caisse
            Actif = Settings.GetValueFromParamCommun("ado_ctl_actif", "parametres_communs") == "1" &&
                                        Settings.GetValueFromParamCommun("aut_ado_accomp", "parametres_communs") == "1";

            AccompScanIdent = Settings.GetValueFromParamCommun("ado_accomp_ident", "parametres_communs") == "1";
            AdoScanIdent = Settings.GetValueFromParamCommun("ado_ado_ident", "parametres_communs") == "1";

            AdoScanSign = Settings.GetValueFromParamCommun("ado_ado_sign", "parametres_communs") == "1";
            AccompScanIdent = Settings.GetValueFromParamCommun("ado_accomp_ident", "parametres_communs") == "1";
            AccompScanSign = Settings.GetValueFromParamCommun("ado_accomp_sign", "parametres_communs") == "1";

            // Scanner settings are kept as the raw parameter strings.
            ScannerId = Settings.GetValueFromParamCommun("scanner_gen", "parametres_communs");
            ScannerSign = Settings.GetValueFromParamCommun("scanner_sign", "parametres_communs");
        }

        #endregion

        #region Ado Accomp Stuff

        /// <summary>
        /// Returns the bool the dialog leaves in Tag. If Tag is not a bool, the cast throws and the
        /// catch returns false, as it does for any failure opening the form. The instance's Client
        /// is not used; AdoClient is passed through.
        /// </summary>
        public bool GetIdAccomp(Client AdoClient, User user)
        {
            try
            {
                FrmAdoAccomp frm = new FrmAdoAccomp(AdoClient, user);
                frm.ShowDialog();
                return (bool)frm.Tag;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
