/*
 * Routes barcodes scanned at the till to the matching dialog or database write, and also handles
 * client lookup, CNIL voucher enrolment, webcam photos and CSV export of client records.
 * TreatCodeBarre is the entry point. It checks the code against the configured establishment and,
 * depending on its type, opens a chequebook, loyalty, cheque or client dialog, or passes control
 * to EnvoyerFidAutrePV or TreatCodeCnil, which may in turn call ShootPhoto. All methods are static
 * and share one configuration object and one error logger. Most of them catch their exceptions,
 * log or display them, and return a neutral result instead of throwing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Windows;
using System.Drawing.Imaging;
using System.Drawing;
using FrmFideliserCarteAutrePV = ControleFidelisation.FrmFideliserCarteAutrePV;

namespace telroNor
{
    public class CommonWO
    {
        /// <summary>
        /// Shared configuration read by the barcode and CNIL paths: the establishment id, and the
        /// photo, client-sheet and loyalty options.
        /// </summary>
        private static csConfiguration _conf = new csConfiguration();
        /// <summary>
        /// Single logger, created under the InterfaceWoCaisse name, used by every method here that
        /// catches and records exceptions.
        /// </summary>
        private static Error _error = new Error("InterfaceWoCaisse");

        #region Code barre

        /// <summary>
        /// Tells the caller what to do after a scan. Normal means the code was fully handled here.
        /// RechercherBadge means the caller must look up the establishment's own loyalty badge.
        /// Error means the code was rejected or processing failed.
        /// </summary>
        public enum TreatCodeBarreReturn
        {
            Normal,
            RechercherBadge,
            Error
        }

        /// <summary>
        /// Checks run in a fixed order, so a code matching several rules takes the first branch:
        /// validity, chequebook mail, own loyalty card, another point of sale's card, CNIL, cheque,
        /// then unknown. For example, an EAN-8 with CodeEtablissement -1 returns Normal silently,
        /// without the unknown-code message.
        /// </summary>
        public static TreatCodeBarreReturn TreatCodeBarre(CodeBarre cb, User user)
        {
            try
            {
                if (cb.EstCodeBarreValide == false)
                {
                    MessageBox.Show("Ce code barre n'est pas correct", "Attention");
                    return TreatCodeBarreReturn.Error;
                }
                if (cb.EstCourrierChequier(_conf.IdEtablissement))
                {
                    FrmAskCodeBarForChequier frm = new FrmAskCodeBarForChequier(cb.Code);
                    frm.ShowDialog();
                    return TreatCodeBarreReturn.Normal;
                }
                else if (cb.EstCarteFideliteEtablissement(_conf.IdEtablissement))
                {
                    return TreatCodeBarreReturn.RechercherBadge;
                }

                bool carteAutrePv = false;
                // An EAN-13 counts as another point of sale's card only when its establishment
                // code is listed in EtablissementsAutorises. A code of -1 skips that lookup.
                if (cb.TypeCode == CodeBarre.TypeCodeBarre.Ean13 && cb.CodeEtablissement != -1)
                {
                    // it could be a card of the club corresponding to this postvente
                    string queryEstablishmentFromeCardExists = "SELECT Code_etab, Societe_etab FROM EtablissementsAutorises WHERE Code_etab = " + cb.CodeEtablissement.ToString();
                    if (CBdd.ExistRow(queryEstablishmentFromeCardExists, null))
                        carteAutrePv = true;
                }
                // An EAN-8 with an establishment code is treated as another point of sale's card
                // without the table check. One with -1 ends processing as Normal.
                if (cb.TypeCode == CodeBarre.TypeCodeBarre.Ean8)
                {
                    if (cb.CodeEtablissement == -1) return TreatCodeBarreReturn.Normal;
                    carteAutrePv = true;
                }
                if (carteAutrePv)
                {
                    FrmFideliserCarteAutrePV frm = new FrmFideliserCarteAutrePV(cb.CodeEtablissement);
                    // The dialog hands back the euro amount through Tag. Only an OK result with a
                    // float Tag records it, so cancelling, or any other Tag type, writes nothing
                    // but still returns Normal.
                    if (frm.ShowDialog() == DialogResult.OK && frm.Tag != null && frm.Tag is float)
                    {
                        float _eurToAdd = (float)frm.Tag;
                        EnvoyerFidAutrePV(cb, _eurToAdd);
                    }
                    return TreatCodeBarreReturn.Normal;
                }
                if (cb.TypeCode == CodeBarre.TypeCodeBarre.Cnil)
                {
                    TreatCodeCnil(cb, user);
                    return TreatCodeBarreReturn.Normal;
                }
                else if (cb.TypeCode == CodeBarre.TypeCodeBarre.Cheque)
                {
                    new FrmChequeVisu(cb.Code).ShowDialog();
                    return TreatCodeBarreReturn.Normal;
                }
                // Unknown codebar, not treated
                MessageBox.Show("Code barre inconnu.", "Lecture code barre");
                return TreatCodeBarreReturn.Normal;
            }
            catch (Exception ex)
            {
                // Any exception from the dialogs or the database is logged and reported as Error,
                // so it never reaches the caller.
                _error.WriteError("TreatCodeBarre", ex, false);
                return TreatCodeBarreReturn.Error;
            }
        }

        #endregion

        #region Clients

        /// <summary>
        /// Returns null for a blank name without opening the search form, and null when the form
        /// closes with no Tag. Otherwise Tag must hold the numeric client id, which is then loaded
        /// into a full Client.
        /// </summary>
        public static Client SearchClient(string Nom)
        {
            if (Nom.Trim() == "") return null;
            FrmRechercheClients frm = new FrmRechercheClients(Nom);
            frm.ShowDialog();
            if (frm.Tag == null) return null;
            int id = Int32.Parse(frm.Tag.ToString());
            Client client = new Client(id, true);
            return client;
        }

        /// <summary>
        /// Records an amount credited on another point of sale's card as a HistoriqueAutrePv row
        /// with Utilise set to 0. The date and badge go through parameters, with a null badge
        /// stored as an empty string, while the establishment code and amount are written into the
        /// SQL text. Failures are logged and swallowed, so the caller cannot tell whether the row
        /// was inserted.
        /// </summary>
        public static void EnvoyerFidAutrePV(CodeBarre CB, float _eurToAdd)
        {
            try
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Parameters.Add(new SqlParameter("@date", DateTime.Now));
                    cmd.Parameters.Add(new SqlParameter("@badge", CB.Code ?? ""));

                    string query = "INSERT INTO HistoriqueAutrePv (Id_Etab_hap, badge_hap, date_hap, montant_hap, Utilise) VALUES (";
                    query += CB.CodeEtablissement.ToString() + ", @badge, @date, " + CBdd.SqlDouble(_eurToAdd);
                    query += ", 0)";

                    cmd.CommandText = query;
                    CBdd.ExecuteCommand(cmd, null);
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("", ex, false);
            }
        }

        /// <summary>
        /// Looks up the client whose badge equals the scanned code and opens that client's sheet.
        /// When no row matches, it returns without any message. Only the first column of the row,
        /// id_cli, is read.
        /// </summary>
        public static void RechClientFromCodeBarre(string CB, User user)
        {
            try
            {
                string query = "SELECT id_cli FROM Clients WHERE badge_cli = " + CBdd.SqlText(CB);
                DataRow row = CBdd.GetDataRow(query, null);
                if (row == null) return;

                Client client = new Client(int.Parse(row[0].ToString()), true);
                FrmNouveauClient frm = new FrmNouveauClient(client, true, user);
                frm.ShowDialog();
            }

            catch (Exception ex)
            {
                _error.WriteError("RechClientFromCodeBarre", ex, false);
            }
        }

        /// <summary>
        /// GetOrCreateBonCnil may set _newClient through its ref argument. A client with an empty
        /// badge code must first have a badge associated. If that does not yield NewBadgeAssociated
        /// the scan stops; otherwise the client is reinitialised and treated as new. After that,
        /// only the first matching case runs: a new loyalty client gets creation points and an
        /// optional photo; else the client sheet, if configured; else a loyalty form, if CNIL
        /// loyalty is on. With none of these enabled, no dialog opens.
        /// </summary>
        public static void TreatCodeCnil(CodeBarre cb, User user)
        {
            try
            {
                bool _newClient = false;
                Client client = Badge.GetOrCreateBonCnil(cb.Code, ref _newClient);

                if (client == null) return;
                if (client.CB.Code == "")
                {
                    if (Badge.AssocierBadge(client) != Badge.CnilState.NewBadgeAssociated) return;
                    client.InitClient();
                    _newClient = true;
                }

                if (_newClient && client.Fidelite.ClientDoitFidéliser)
                {
                    client.SetPointsACreation();
                    if (_conf.PrendrePhoto) ShootPhoto(client);
                    return;
                }
                if (_conf.AfficherFicheClient)
                {
                    FrmNouveauClient frm = new FrmNouveauClient(client, true, user);
                    frm.Tag = Names.FormOrigin.CnilWhithoutNewClient;
                    frm.ShowDialog();
                    return;
                }
                if (_conf.FideliserCnil)
                {
                    // The quick setting picks the spend-based loyalty form instead of the full
                    // one.
                    if (!_conf.DoitFideliserRapide)
                    {
                        FrmFideliser frmFid = new FrmFideliser(client, user);
                        frmFid.ShowDialog();
                    }
                    else
                    {
                        FrmFideliserDepense frmFidInt = new FrmFideliserDepense(client, user);
                        frmFidInt.ShowDialog();
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("csConfiguration.TreatCodeCnil", ex, false);
            }
        }

        /// <summary>
        /// Stores a webcam snapshot as the client's JPEG photo in photo_cli. Cancelling the webcam
        /// form, or a form returning no image, leaves the record unchanged.
        /// </summary>
        private static void ShootPhoto(Client client)
        {
            try
            {
                FrmWebcam frm = new FrmWebcam();
                if (frm.ShowDialog() != DialogResult.OK || frm.Tag == null) return;
                
                // The image from Tag is cloned and copied into a new Bitmap before encoding.
                Image img = new Bitmap((Image)((Image)frm.Tag).Clone());
                if (img == null) return;

                SqlParameter param = new SqlParameter();
                param.ParameterName = "@photo";
                param.IsNullable = true;
                // The JPEG bytes are sent as a binary Image parameter instead of being placed in
                // the SQL text.
                param.SqlDbType = SqlDbType.Image;

                MemoryStream ms = new MemoryStream();
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] bConvert = ms.ToArray();
                param.Value = bConvert;

                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Parameters.Add(param);
                    cmd.CommandText = "UPDATE clients SET photo_cli = @photo WHERE id_cli = " + client.Code.ToString();
                    CBdd.ExecuteCommand(cmd, null);
                }
            }
            catch (Exception ex)
            {
                _error.WriteError("csConfiguration.ShootPhoto", ex, false);
            }
        }



        #endregion

        #region Export clients

        /// <summary>
        /// Asks for a CSV path, runs "SELECT strCols FROM Clients joined with Civilites" followed
        /// by strWhere, and writes each row as semicolon-separated fields. strWhere is appended
        /// directly after the join, so it must carry its own keyword, for example " WHERE ...".
        /// Returns false on cancel or on error, and errors are shown in a message box.
        /// </summary>
        public static bool ExportClients(string strCols, string strWhere, bool WithHeader, string FileName = "")
        {
            try
            {
                if (FileName == "")
                    FileName = string.Join("-", ("Clients WeaponOffice du " + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString()).Split(Path.GetInvalidFileNameChars()));

                SaveFileDialog fileDlg = new SaveFileDialog();
                fileDlg.Title = "Exportation fichier client";
                fileDlg.Filter = "Fichier csv (*.csv)|*.csv";
                // The path saved in the registry after the last successful export is the dialog's
                // starting location.
                fileDlg.InitialDirectory = RegEdit.GetSettings(Application.ProductName,
                                                               "ExportClients",
                                                               "FileName",
                                                               Environment.SpecialFolder.Desktop.ToString());
                fileDlg.FileName = FileName;
                fileDlg.DefaultExt = ".csv";
                fileDlg.CheckFileExists = false;

                if (fileDlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                FileName = fileDlg.FileName;

                string strFrom = " FROM Clients INNER JOIN Civilites ON Clients.civilite_cli = Civilites.id_civ ";
                string query = "SELECT " + strCols + strFrom + strWhere;

                DataRowCollection rows = CBdd.GetDataRows(query, null);

                // A null result and an empty result both raise the same message, which the catch
                // block below displays before returning false.
                if (rows == null) throw new Exception("Aucune fiche client n'a été trouvée");
                else if (rows.Count == 0) throw new Exception("Aucune fiche client n'a été trouvée");

                strCols = "";
                bool first = false;
                StreamWriter stream = new StreamWriter(FileName, false, System.Text.Encoding.Default);
                foreach (DataRow row in rows)
                {
                    string line = "";
                    for (int i = 0; i < row.Table.Columns.Count; i++)
                    {
                        if (first == false)
                        {
                            // Every column name returned by the query must have an entry in
                            // WO.tradChampsBDD, because the header uses these translated labels.
                            strCols += WO.tradChampsBDD[row.Table.Columns[i].ColumnName].ToString().Replace(";", " ") + ";";
                        }
                        // Semicolons inside values and labels become spaces so they cannot split a
                        // field. The trailing separator is trimmed before each line is written.
                        line += row[i].ToString().Replace(";", " ") + ";";
                    }
                    // The header is written once, just before the first data line, and only when
                    // WithHeader is true.
                    if (first == false & WithHeader == true)
                    {
                        if (strCols.EndsWith(";")) strCols = strCols.Substring(0, strCols.Length - 1);
                        stream.WriteLine(strCols);
                        first = true;
                    }
                    if (line.EndsWith(";")) line = line.Substring(0, line.Length - 1);
                    stream.WriteLine(line);
                }
                stream.Close();
                // The full path of the exported file is saved for the next export dialog.
                RegEdit.SetSettings(Application.ProductName, "ExportClients", "FileName", Path.GetFullPath(fileDlg.FileName));
                MessageBox.Show("Le fichier des clients a bien été exporté");
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur : " + Error.GetFullErrorMessage(ex));
                return false;
            }
        }
        #endregion
    }
}
