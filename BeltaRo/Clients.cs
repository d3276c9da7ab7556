/*
 * Holds a postal address and looks up one country row. Adresse keeps the trimmed parts of an
 * address and names the first missing part in a fixed order. Pays builds a single query on the
 * Pays table from an id, a dialling code or an upper-cased name, then copies id_pays,
 * indicatif_pays and lib_pays into its fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace BeltaRo
{
    public class Adresse
    {
        public enum AdresseInvalid { Vide, Adresse, Ville, CodePostal, Pays, Valid}
        public Adresse() { }
        /// <summary>
        /// Every argument but PaysO is trimmed, so a null one throws NullReferenceException; PaysO
        /// is stored as given.
        /// </summary>
        public Adresse(string AdresseO1, string AdresseO2, string CodePostalO, string VilleO, string PaysO)
        {
            Adresse1 = AdresseO1.Trim();
            Adresse2 = AdresseO2.Trim();
            CodePostal = CodePostalO.Trim();
            Ville = VilleO.Trim();
            Pays = PaysO;
        }

        public string Pays = null;
        public string Departement;
        public string Adresse1 = "";
        public string Adresse2 = "";
        public string CodePostal = "";
        public string Ville = "";

        /// <summary>
        /// Checks run in the order Vide, Adresse, CodePostal, Ville, Pays. With Adresse1 "1 rue"
        /// and both CodePostal and Ville empty, the result is CodePostal. A null Pays counts as
        /// empty in the first test but not in the Pays test, so it can still come out Valid.
        /// </summary>
        public AdresseInvalid IsAdresseValid
        {
            get
            {
                if ((Adresse1 + Adresse2 + Ville + CodePostal + Pays).Trim() == "") return AdresseInvalid.Vide;
                if (Adresse1 == "" && Adresse2 == "") return AdresseInvalid.Adresse;
                if (CodePostal == "") return AdresseInvalid.CodePostal;
                if (Ville == "") return AdresseInvalid.Ville;
                if (Pays == "") return AdresseInvalid.Pays;
                return AdresseInvalid.Valid;
            }
        }
    }

    public class Pays
    {
        public enum GetBy { Index, Indicatif, Name }
        public Pays() { }
        public Pays(object Search, GetBy Get)
        {
            string Requete = "";
            int Numero;
            switch (Get)
            {
                case GetBy.Index:
                    // A Search that does not parse leaves Numero at 0, so the query asks for id 0.
                    int.TryParse(Search.ToString(), out Numero);
                    Requete = "SELECT * FROM Pays WHERE id_pays = " + Numero.ToString();
                    break;
                case GetBy.Indicatif:
                    int.TryParse(Search.ToString(), out Numero);
                    Requete = "SELECT * FROM Pays WHERE indicatif_pays = " + Numero.ToString();
                    break;
                case GetBy.Name:
                    Requete = "SELECT * FROM Pays WHERE lib_pays = " + mySession.Cbdd.SqlText(Search.ToString().ToUpper());
                    break;
            }
            GetData(Requete);
        }
        public int Index = 0;
        public string Name = null;
        public int Indicatif = 0;
        /// <summary>
        /// When no row comes back, the fields keep their defaults (0, null, 0). Any exception is
        /// logged through mySession.Error and not rethrown.
        /// </summary>
        private void GetData(string strSql)
        {
            try
            {
                DataRow oDataRow = mySession.Cbdd.GetDataRow(strSql);
                if (oDataRow == null) return;
                int.TryParse(oDataRow["id_pays"].ToString(), out Index);
                int.TryParse(oDataRow["indicatif_pays"].ToString(), out Indicatif);
                Name = oDataRow["lib_pays"].ToString();
            }
            catch (Exception er) { mySession.Error.WriteError("Pays", er, false); }
        }
    }
}
