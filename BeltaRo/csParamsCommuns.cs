/*
 * Loads the shared settings from the parametres_communs table through mySession.Cbdd when an
 * instance is built: establishment code and name, SMS stop options, mandatory fields,
 * customer-card display flags and two background colours. Values are text in str_param keyed by
 * nom_param, and some are also keyed by Poste or TypeFidel. A flag counts as on only when its text
 * is exactly "1". Reading can write: a getter given a non-empty default inserts that default when
 * the row is missing. Database errors are wrapped in a new Exception labelled with a method name.
 * mySession.Cbdd must already exist when the constructor runs.
 */
using System;
using System.Drawing;


namespace BeltaRo
{
    public class csParamsCommuns
    {
        /// <summary>
        /// Every flag starts true, and InitParamsFicheClient overwrites each one from the table
        /// during construction.
        /// </summary>
        public csFicheClient FicheClient = new csFicheClient();

        public bool FicheEnfant = false;
        public bool CollecteDonnee = false;
        public int CodeEtablissement;
        public string IdEtablissementFormated;
        public string NomEtablissement;
        public bool MultiPoste = false;
        public bool StopSms = false;
        public string StopSmsText = Names.STOP_TEXT_SMS;
        public int lastBonCnil;
        public Color BackGroundFidelisation;
        public Color BackGroundResumeFidelisation;

        public FontSaisie FontAndSettings;
        public csChampsObl ChampsObl;

        public csParamsCommuns()
        {
            // A missing or non-numeric id_cli leaves 0, which becomes -1. With the "00000" format,
            // 42 gives "00042" and -1 gives "-00001".
            Int32.TryParse(GetValueFromParamCommun("id_cli", ""), out CodeEtablissement);
            if(CodeEtablissement == 0) CodeEtablissement = -1;
            IdEtablissementFormated = CodeEtablissement.ToString("00000");
            NomEtablissement = GetValueFromParamCommun("info_societe", "");
            // Only the exact text "1" turns SMS stopping on.
            StopSms = GetValueFromParamCommun("stop_sms_cli", "") == "1" ? true : false;
            // This replaces the Names.STOP_TEXT_SMS initial value, even with "" when the row is
            // missing, since an empty default inserts nothing.
            StopSmsText = GetValueFromParamCommun("stop_text_sms_cli", "");
            Int32.TryParse(GetValueFromParamCommun("id_cli", ""), out CodeEtablissement);
            Int32.TryParse(GetValueFromParamCommun("dernier_bon_cnil", ""), out lastBonCnil);
            MultiPoste = GetValueFromParamCommun("MultiPoste", "") == "1";
            //Gestion des Champs Obligatoire
            ChampsObl = new csChampsObl();
            ChampsObl.CmpOblAdresse = GetValueFromParamCommun("cmpobl_adresse", "") == "1";
            ChampsObl.CmpOblPortable = GetValueFromParamCommun("cmpobl_gsm", "") == "1";
            ChampsObl.CmpOblFete = GetValueFromParamCommun("cmpobl_fete", "") == "1";
            ChampsObl.CmpOblNaissance = GetValueFromParamCommun("cmpobl_naissance", "") == "1";
            ChampsObl.CmpOblMail = GetValueFromParamCommun("cmpobl_mail", "") == "1";
            // The defaults used there ("0" or "1") are non-empty, so the first run creates every
            // missing fc_ row with its default.
            InitParamsFicheClient();

            // Colours are stored as signed ARGB integers, for example "-16777216" for opaque
            // black.
            int Col = Color.White.ToArgb();
            // TryParse writes 0 into Col when it fails, so Col is set back to White here. The
            // LemonChiffon lines below work the same way.
            if (!Int32.TryParse(GetValueFromParamCommun("thm_couleur_tactile_couleur_fidelisation", ""), out Col)) Col = Color.White.ToArgb();
            BackGroundFidelisation = Color.FromArgb(Col);
            Col = Color.LemonChiffon.ToArgb();
            if (!Int32.TryParse(GetValueFromParamCommun("thm_couleur_tactile_couleur_confirmation", ""), out Col)) Col = Color.LemonChiffon.ToArgb();
            BackGroundResumeFidelisation = Color.FromArgb(Col);
        }

        /// <summary>
        /// The child card and data collection default to off ("0"), and every field, panel and
        /// command defaults to visible ("1").
        /// </summary>
        private void InitParamsFicheClient()
        {
            FicheEnfant = GetValueFromParamCommun("fc_fiche_enfant", "0") == "1";
            CollecteDonnee = GetValueFromParamCommun("fc_collecte_donnee", "0") == "1";
            FicheClient.Champs.Activation = GetValueFromParamCommun("fc_activation", "1") == "1";
            FicheClient.Champs.Activite = GetValueFromParamCommun("fc_activite", "1") == "1";
            FicheClient.Champs.Adresse = GetValueFromParamCommun("fc_adresse", "1") == "1";
            FicheClient.Champs.Comments = GetValueFromParamCommun("fc_commentaires", "1") =="1";
            FicheClient.Champs.Groupe = GetValueFromParamCommun("fc_groupe", "1") == "1";
            FicheClient.Champs.Mail = GetValueFromParamCommun("fc_mail", "1") == "1";
            FicheClient.Champs.Pays = GetValueFromParamCommun("fc_pays", "1") == "1";
            FicheClient.Champs.Naissance = GetValueFromParamCommun("fc_naissance", "1") == "1";
            FicheClient.Champs.Portable = GetValueFromParamCommun("fc_portable", "1") == "1";
            FicheClient.Champs.Societe = GetValueFromParamCommun("fc_societe", "1") == "1";

            FicheClient.Panneaux.Badge = GetValueFromParamCommun("fc_pnl_badge", "1") == "1";
            FicheClient.Panneaux.Ca = GetValueFromParamCommun("fc_pnl_ca", "1") == "1";
            FicheClient.Panneaux.Dates = GetValueFromParamCommun("fc_pnl_dates", "1") == "1";
            FicheClient.Panneaux.Medias = GetValueFromParamCommun("fc_pnl_medias", "1") == "1";

            FicheClient.Commandes.AttribCarte = GetValueFromParamCommun("fc_cmd_carte", "1") == "1";
            FicheClient.Commandes.DerniereDepense = GetValueFromParamCommun("fc_cmd_depense", "1") == "1";
            FicheClient.Commandes.Historiques = GetValueFromParamCommun("fc_cmd_hitorique", "1") == "1";
            FicheClient.Commandes.SimulBadge = GetValueFromParamCommun("fc_cmd_simul_badge", "1") == "1";



        }
        /// <summary>
        /// Filters by both name and workstation, and never inserts: a missing row gives "".
        /// TableName is put into the SQL text unquoted.
        /// </summary>
        public string GetValueFromParamPoste(string ParamName, string Poste, string TableName = "parametres_communs")
        {
            try
            {
                string sSQL = "SELECT str_param FROM " + TableName + " WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND Poste = " + mySession.Cbdd.SqlText(Poste);
                var r = mySession.Cbdd.GetDataRow(sSQL);
                if (r == null) return "";
                string ret = r[0].ToString();
                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("SettingsWO.GetValueFromParamCommun", ex);
            }
        }

        /// <summary>
        /// Matches the name whatever Poste or TypeFidel the row has.
        /// </summary>
        public bool ExistParam(string ParamName)
        {
            string sSQL = "SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " ";
            var r = mySession.Cbdd.GetDataRow(sSQL);
            return r != null;
        }
        /// <summary>
        /// Matches on nom_param alone, so rows written per Poste or per TypeFidel can also answer.
        /// When the row is missing and DefaultValue is non-empty, the default is stored without a
        /// workstation and then returned.
        /// </summary>
        public string GetValueFromParamCommun(string ParamName, string DefaultValue = "")
        {
            try
            {
                string sSQL = "SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " ";
                var r = mySession.Cbdd.GetDataRow(sSQL);
                if (r == null)
                {
                    if (DefaultValue != "") SetValueToParamCommun(ParamName, DefaultValue);
                    return DefaultValue;
                }
                // Only the first column of the row is used. A database NULL converts to "".
                string ret = r[0].ToString();
                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("mySession.ParamsCommuns.GetValueFromParamCommun", ex);
            }
        }

        public string GetTextCnil()
        {
            try  
            {
                // This reads the TexteRtf column, not str_param.
                string sSQL = "SELECT TexteRtf FROM parametres_communs WHERE nom_param = 'fidel_local_bon_cnil' ";
                var r = mySession.Cbdd.GetDataRow(sSQL);
                if (r == null)
                {
                    return "";
                }
                string ret = r[0].ToString();
                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("mySession.ParamsCommuns.GetValueFromParamCommun", ex);
            }
        }

        public void SetValueToFidelite(string ParamName, string TypeFidel, string Value)
        {
            try
            {
                // This always inserts, with no existence check, and Poste set to 'ALL'. A second
                // call with the same name and TypeFidel adds a second row.
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs (nom_param, str_param, Poste, TypeFidel) VALUES (" + mySession.Cbdd.SqlText(ParamName) + "," + mySession.Cbdd.SqlText(Value) + ", 'ALL', " + mySession.Cbdd.SqlText(TypeFidel) + ")");
            }
            catch (Exception ex)
            {
                throw new Exception("mySession.ParamsCommuns.SetValueToFidelite", ex);
            }
        }

        /// <summary>
        /// When no row matches both name and TypeFidel, DefaultValue (even "") is inserted for that
        /// TypeFidel and returned.
        /// </summary>
        public string GetValueFromFidelite(string ParamName, string TypeFidel, string DefaultValue = "")
        {
            try
            {
                string sSQL = "SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND TypeFidel = " + mySession.Cbdd.SqlText(TypeFidel);
                var r = mySession.Cbdd.GetDataRow(sSQL);
                if (r == null)
                {
                    SetValueToFidelite(ParamName, TypeFidel, DefaultValue);
                    return DefaultValue;
                }
                string ret = r[0].ToString();
                return ret;
            }
            catch (Exception ex)
            {
                throw new Exception("mySession.ParamsCommuns.GetValueFromParamCommun", ex);
            }
        }

        public bool SetValueToParamCommun(string ParamName, string Value)
        {
            try
            {
                // Insert or update by name. The UPDATE changes every row with that name, whatever
                // its Poste or TypeFidel. The method returns true or throws, never false.
                if (!mySession.Cbdd.ExistRow("SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName)) )
                {
                    string sSQLInsert = "INSERT INTO parametres_communs (nom_param, str_param) VALUES (" + mySession.Cbdd.SqlText(ParamName) + ", " + mySession.Cbdd.SqlText(Value) + ")";
                    mySession.Cbdd.ExecuteNonQuery(sSQLInsert);
                }
                else mySession.Cbdd.ExecuteNonQuery("UPDATE parametres_communs SET str_param = " + mySession.Cbdd.SqlText(Value) + " WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName));
                return true;
            }
            catch (Exception ex)
            {

                throw new Exception("mySession.ParamsCommuns.GetValueFromParamCommun", ex);
            }
        }

        public bool SetValueToParamCommun(string ParamName, string Value, string Poste)
        {
            try
            {
                // Same insert-or-update, but keyed by name and workstation, so other workstations'
                // rows are left untouched.
                if (!mySession.Cbdd.ExistRow("SELECT str_param FROM parametres_communs WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND Poste = " + mySession.Cbdd.SqlText(Poste)))
                {
                    string sSQLInsert = "INSERT INTO parametres_communs (nom_param, str_param, Poste) VALUES (" + mySession.Cbdd.SqlText(ParamName) + ", " + mySession.Cbdd.SqlText(Value) + ", " + mySession.Cbdd.SqlText(Poste) + ")";
                    mySession.Cbdd.ExecuteNonQuery(sSQLInsert);
                }
                else mySession.Cbdd.ExecuteNonQuery("UPDATE parametres_communs SET str_param = " + mySession.Cbdd.SqlText(Value) + " WHERE nom_param = " + mySession.Cbdd.SqlText(ParamName) + " AND Poste = " + mySession.Cbdd.SqlText(Poste));
                return true;
            }
            catch (Exception ex)
            {

                throw new Exception("mySession.ParamsCommuns.GetValueFromParamCommun", ex);
            }
        }

        public void NeedSynchronise()
        {
            try
            {
                // Delete then insert leaves exactly one need_sync row, holding '1' for Poste
                // 'ALL'.
                mySession.Cbdd.ExecuteNonQuery("DELETE FROM parametres_communs WHERE nom_param LIKE 'need_sync';");
                mySession.Cbdd.ExecuteNonQuery("INSERT INTO parametres_communs(str_param,nom_param, poste) VALUES('1','need_sync', 'ALL');");
            }
            catch (Exception ex)
            {
                throw new Exception("Erreur NeedSynchronise", ex);
            }
        }
        /// <summary>
        /// The constructor creates all three groups, so none of them is ever null.
        /// </summary>
        public class csFicheClient
        {
            public csChamps Champs;
            public csPanneaux Panneaux;
            public csCommandes Commandes;
            public csFicheClient()
            {
                Champs = new csChamps();
                Panneaux = new csPanneaux();
                Commandes = new csCommandes();
            }

            public class csChamps
            {
                public bool Adresse = true;
                public bool Portable = true;
                public bool Mail = true;
                public bool Pays = true;
                public bool Naissance = true;
                public bool Activite = true;
                public bool Groupe = true;
                public bool Societe = true;
                public bool Activation = true;
                public bool Comments = true;
                public csChamps() { }
            }

            public class csPanneaux
            {
                public bool Dates = true;
                public bool Badge = true;
                public bool Ca = true;
                public bool Medias = true;
                public csPanneaux() { }
            }
            public class csCommandes
            {
                public bool AttribCarte = true;
                public bool SimulBadge = true;
                public bool Historiques = true;
                public bool DerniereDepense = true;
                public csCommandes() { }
            }
        }

        /// <summary>
        /// Every field starts as not mandatory until the csParamsCommuns constructor loads them.
        /// </summary>
        public class csChampsObl
        {
            public bool CmpOblAdresse = false;
            public bool CmpOblNaissance = false;
            public bool CmpOblFete = false;
            public bool CmpOblPortable = false;
            public bool CmpOblMail = false;
            public csChampsObl()
            {

            }
        }

        /// <summary>
        /// Reads the theme colours and font through mySession.ParamsCommuns, not through an
        /// enclosing instance, so that static field must already hold a loaded csParamsCommuns.
        /// </summary>
        public class FontSaisie
        {
            public Color Backcolor;
            public Color ForeColor;
            public Font Font;

            private csCommonTools _common = new csCommonTools();

            public FontSaisie()
            {
                int Col = Color.Aqua.ToArgb();
                // The fallback background colour is Aqua and the fallback text colour is Green,
                // chosen the same way as in the csParamsCommuns constructor.
                if (!Int32.TryParse(mySession.ParamsCommuns.GetValueFromParamCommun("thm_couleur_fond", ""), out Col)) Col = Color.Aqua.ToArgb();
                Backcolor = Color.FromArgb(Col);
                Col = Color.Green.ToArgb();
                if (!Int32.TryParse(mySession.ParamsCommuns.GetValueFromParamCommun("thm_couleur_texte", ""), out Col)) Col = Color.Green.ToArgb();
                ForeColor = Color.FromArgb(Col);
                string SFont = mySession.ParamsCommuns.GetValueFromParamCommun("thm_font", "");
                Font DefaultFont = new Font("Arial", 9);
                // A missing or empty thm_font gives Arial 9. Otherwise the stored text is parsed,
                // with Arial 9 passed as the fallback.
                Font = SFont != null && SFont != "" ? _common.getFontFromString(SFont, DefaultFont) : DefaultFont;
            }

            /// <summary>
            /// The finalizer disposes the font this object holds.
            /// </summary>
            ~FontSaisie()
            {
                if (Font != null) Font.Dispose();
                Font = null;
            }
        }

      
    }



}
