/*
 * Loads display, workstation and loyalty settings once at construction from three sources: shared
 * parameters read through Settings.GetValueFromParamCommun, local settings read through
 * AppConfiguration, and two queries on parametres_communs run through CBdd. The results are
 * exposed as public fields. The methods then apply the stored colours and font to Windows Forms
 * controls, so they depend on BackColorSaisie, ForeColorSaisie and FontSaisie having been set by
 * the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Data.SqlClient;


namespace telroNor
{
    public class csConfiguration
    {
        public const string FRM_SAISIE_CNIL_PHARAON = "FrmSaisieCnilPharaon";
        public const string FRM_SAISIE_CNIL_BOWLCENTER = "FrmSaisieCnilBowlCenter";

        public Color BackColorSaisie;
        public Color ForeColorSaisie;
        /// <summary>
        /// Fallback font, kept when thm_font is null or empty and passed to
        /// Common.getFontFromString as its default.
        /// </summary>
        public Font FontSaisie = new Font("Palatino Linotype", 9.75f, FontStyle.Bold);
        public string EtablissementSelectionne;

        public int IdEtablissement = -1;
        public int lastBonCnil = 0;

        public bool IsPosteServer = false;
        public bool IsPosteClient = false;
        public bool IsPosteAutonome = false;

        /// <summary>
        /// These true defaults do not survive construction: the constructor overwrites each one,
        /// and any value other than exactly "1" gives false.
        /// </summary>
        public bool SimulerBadge = true;
        public bool DoitFideliser = true;
        public bool DoitFideliserRapide = true;

        public int AlertMontant = 99;
        public bool AssocierBadgeAuto = true;
        public bool AfficherFicheClient = true;
        public bool FideliserCnil = false;
        public bool IsMultiFidelisation = false;

        public bool PrendrePhoto = false;
        public string FrmSaisieCnil = null;
        public bool IsTactile = false;

        public string Etablissement = "";
        public string[] ChampPersoAssocies;

        public string TypeFidelisation = "";
        public bool ForceFidelisation = false;

        public string Imprimante = "";
        public string Imprimante_gen = "";
        public string ImprimantePort = "";

        public string FondEcranTactile = "";

        public bool isVpn = false;
        public bool MustBackup = false;
        public bool IsMultiBase = false;
        public bool MustSyncUp = false;
        public bool MustSyncDn = false;
        
        public List<KeyValuePair<string, string>> FidelToChampsPersos = new List<KeyValuePair<string, string>>();

        public csConfiguration()
        {
            AppConfiguration cfg = new AppConfiguration(false);

            // int.TryParse writes 0 to the out field on failure, so an unparsable id_cli leaves
            // IdEtablissement at 0, not at its -1 initialiser; the same holds for lastBonCnil.
            int.TryParse(Settings.GetValueFromParamCommun("id_cli", "parametres_communs", "", "", "", ""), out this.IdEtablissement);
            int.TryParse(Settings.GetValueFromParamCommun("dernier_bon_cnil", "parametres_communs", "", "", "", ""), out this.lastBonCnil);
            int back = Color.Aqua.ToArgb();
            // The stored value must be a signed 32-bit ARGB integer as produced by Color.ToArgb,
            // and a failed parse reassigns Aqua because TryParse has already zeroed back.
            if (!int.TryParse(Settings.GetValueFromParamCommun("thm_couleur_fond", "parametres_communs", "", "", "", ""), out back)) back = Color.Aqua.ToArgb();
            this.BackColorSaisie = Color.FromArgb(back);
            int fore = Color.Green.ToArgb();
            if (!int.TryParse(Settings.GetValueFromParamCommun("thm_couleur_texte", "parametres_communs", "", "", "", ""), out fore)) fore = Color.Green.ToArgb();
            this.ForeColorSaisie = Color.FromArgb(fore);
            string font = Settings.GetValueFromParamCommun("thm_font", "parametres_communs", "", "", "", "");
            this.FontSaisie = (font != null && font != "") ? Common.getFontFromString(font, this.FontSaisie) : this.FontSaisie;

            int alerte;
            // AlertMontant keeps its default of 99 when alerte_montant is missing or not numeric.
            if (int.TryParse(Settings.GetValueFromParamCommun("alerte_montant", "parametres_communs", "", "", "", ""), out alerte))
                this.AlertMontant = alerte;

            // Only the exact string "1" enables a flag, so a missing key (null) or "true" both
            // give false.
            this.IsPosteServer = (cfg.GetAppSettings("is_server") == "1" ? true : false);
            this.IsPosteClient = (cfg.GetAppSettings("is_client") == "1" ? true : false);
            this.IsPosteAutonome = (cfg.GetAppSettings("is_standalone") == "1" ? true : false);

            this.SimulerBadge = (cfg.GetAppSettings("simuler_badge") == "1" ? true : false);
            this.DoitFideliser = (cfg.GetAppSettings("doit_fideliser") == "1" ? true : false);
            this.DoitFideliserRapide = (cfg.GetAppSettings("doit_fideliser_rapide") == "1" ? true : false);
            this.FideliserCnil = (cfg.GetAppSettings("cnil_fideliser") == "1" ? true : false);

            this.AfficherFicheClient = (cfg.GetAppSettings("cnil_affichier_client") == "1" ? true : false);

            this.PrendrePhoto = (cfg.GetAppSettings("cnil_prendre_photo") == "1" ? true : false);
            this.Etablissement = cfg.GetAppSettings("Etablissement");
            this.EtablissementSelectionne = cfg.GetAppSettings("current_etablissement");

            this.TypeFidelisation = cfg.GetAppSettings("type_fidelisation_associee");
            this.ForceFidelisation = (cfg.GetAppSettings("type_fidelisation_forcee") == "1" ? true : false);

            this.FrmSaisieCnil = cfg.GetAppSettings("fenetre_saisie_cnil");

            this.IsTactile = (cfg.GetAppSettings("tactile") == "1" ? true : false);

            this.Imprimante = cfg.GetAppSettings("Imprimante");
            this.Imprimante_gen = cfg.GetAppSettings("Imprimante_gen");
            this.ImprimantePort = cfg.GetAppSettings("Imprimante_Port");

            this.FondEcranTactile = cfg.GetAppSettings("fond_ecran");

            // Splitting an empty string yields one empty element, which is collapsed to null so
            // that an empty setting and a missing one both leave the array null.
            if (cfg.GetAppSettings("champ_perso_associe") != null)
            {
                this.ChampPersoAssocies = cfg.GetAppSettings("champ_perso_associe").Split(';');
                if (ChampPersoAssocies.Length == 1 && ChampPersoAssocies[0] == "")
                    ChampPersoAssocies = null;
            }

            // This overload supplies "0" as the default, so a missing key reads as off.
            this.isVpn = (new AppConfiguration(false).GetAppSettings("VPN", "0") == "1");
            this.MustBackup = (new AppConfiguration(false).GetAppSettings("must_backup", "0") == "1");
            this.IsMultiBase = (new AppConfiguration(false).GetAppSettings("multi_base", "0") == "1");
            this.MustSyncUp = (new AppConfiguration(false).GetAppSettings("sync_up", "0") == "1");
            this.MustSyncDn = (new AppConfiguration(false).GetAppSettings("sync_dn", "0") == "1");
            
            // GROUP BY returns one row per distinct non-null TypeFidel. For example, values A, A
            // and B give two rows, so more than one loyalty type is configured and
            // IsMultiFidelisation becomes true.
            string sql = "SELECT TypeFidel FROM parametres_communs WHERE TypeFidel IS NOT NULL GROUP BY TypeFidel";
            DataRowCollection drc = CBdd.GetDataRows(sql, (SqlConnection)null);
            if (drc != null && drc.Count > 1)
            {
                this.IsMultiFidelisation = true;
            }
            
            sql = "SELECT nom_param, str_param FROM parametres_communs WHERE nom_param LIKE 'perso_fidel_%' AND nom_param NOT LIKE 'perso_fidel_valeur%'";
            drc = CBdd.GetDataRows(sql, (SqlConnection)null);
            if (drc != null && drc.Count > 0)
            {
                int result;
                foreach (DataRow dr in drc)
                {
                    // The prefix "perso_fidel_" is 12 characters long, so this takes the single
                    // character after it: perso_fidel_3 gives "3", and perso_fidel_12 gives "1".
                    // int.Parse throws FormatException on a non-digit, and that exception leaves
                    // the constructor.
                    string val = dr[0].ToString().Substring(12, 1);
                    result = int.Parse(val);
                    // The key is the digit kept as a string, paired with the row's str_param
                    // value, and duplicate keys are all added.
                    this.FidelToChampsPersos.Add(new KeyValuePair<string, string>(val, dr[1].ToString()));
                }
            }
        }

        /// <summary>
        /// Any exception from setting the colours is swallowed.
        /// </summary>
        public void ChangerPourFondActif(Control ctrl)
        {
            try
            {
                ctrl.BackColor = this.BackColorSaisie;
                ctrl.ForeColor = this.ForeColorSaisie;
            }
            catch { }
        }

        /// <summary>
        /// Only the background is reset, so the fore colour set by ChangerPourFondActif remains.
        /// </summary>
        public void ChangerPourFondInactif(Control ctrl)
        {
            try
            {
                ctrl.BackColor = Color.White;
            }
            catch { }
        }

        /// <summary>
        /// Children are restyled but Ctrl itself is not. Each nested container is handled by its
        /// own recursive call with -1, so that level takes its font size from its first styled
        /// child.
        /// </summary>
        public void InitForeAndBackColorText(Control Ctrl, float SizeFont = -1)
        {
           
            foreach (Control ctrl in Ctrl.Controls)
            {
                // The recursion runs before the ControleClavierAlpha check below, so the children
                // of such a control are still restyled.
                if (ctrl.Controls.Count > 0)
                    InitForeAndBackColorText(ctrl, -1);

                try
                {
                    if (ctrl is ControleClavierAlpha)
                    {
                        continue;
                    }
                    
                    // SizeFont is assigned once per call and then reused for the following
                    // siblings. If the first child is 8pt and the second is 12pt, both end up at
                    // 8pt.
                    if (SizeFont == -1)
                        SizeFont = ctrl.Font.Size;

                    ctrl.Font = new Font(FontSaisie.Name, SizeFont, FontSaisie.Style);
                    
                    // Only text-entry controls get a white background and the saved fore colour;
                    // other controls change font only.
                    if (!(ctrl is TextBox) && !(ctrl is RichTextBox) && !(ctrl is MaskedTextBox) && !(ctrl is ComboBox))
                        continue;

                    ctrl.BackColor = Color.White;
                    ctrl.ForeColor = this.ForeColorSaisie;
                }
                catch (Exception exc)
                {
                    // An error is reported for each control and the loop carries on with the next
                    // sibling.
                    MessageBox.Show("Erreur InitForeAndBackColorText : " + Error.GetFullErrorMessage(exc));
                }
            }
            
        }
    }
}
