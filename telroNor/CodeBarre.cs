/*
 * Parses a scanned card barcode. Characters from a fixed table are turned into digits, then the
 * code is checked: prefix 9 or 2, all digits, and a check digit at index 12 when 13 characters are
 * required. It is then split into a type digit at index 1, a five-digit establishment code at
 * indexes 2 to 6 and a five-digit card number at 7 to 11. For Normal and Special codes the
 * constructor queries the database through CBdd, either reclassifying the code when its
 * establishment is authorised or resolving the client id from the badge column. The length rule
 * _len_cb is static and shared by all instances and static helpers, and NbChiffe12 rereads its
 * setting on every access.
 */
using System;
using System.Data;

namespace telroNor
{
  	public class CodeBarre
    {
        /// <summary>
        /// The named aliases take the underlying values of the members they are set to, so Ean13,
        /// BADGE and CODE_CLIENT_CAISSE all compare equal to Normal (0), while Ean8 has its own
        /// value 8.
        /// </summary>
        public enum TypeCodeBarre
        {
            Normal = 0,
            Special,
            Npai,
            Cheque,
            Cnil,
            CourrierChequier,
            AutrePv,
            Unknwown,
            Ean8,
            // noms donnés par les écrans de la caisse et des chéquiers
            BADGE = Normal, FIDEL = Special, AutrePV = AutrePv, NON_DEFINI = Unknwown,
            CODE_WO_POINTS = AutrePv, CODE_CLIENT_CAISSE = Normal, Ean13 = Normal
        };

        /// <summary>
        /// Builds a new AppConfiguration and reads nb_chiffre_CB on every access; only the exact
        /// value "1" means 12-digit codes, and a missing key counts as "0".
        /// </summary>
        public static bool NbChiffe12
        {           
            get
            {
                AppConfiguration ac = new AppConfiguration();
                return (ac.GetAppSettings("nb_chiffre_CB", "0") == "1");
            }
        }
        
        /// <summary>
        /// Expected minimum code length, shared by every instance and the static helpers; 13
        /// includes the check digit, and 12 turns off the checksum test in EstCodeBarreValide. The
        /// constructor and GetIdClientFromCnil lower it to 12 when NbChiffe12 is true.
        /// </summary>
        static int _len_cb = 13;

        public string Code;
        public string TableClient = "Clients";
        public TypeCodeBarre TypeCode = TypeCodeBarre.Unknwown;

        /// <summary>
        /// Stays -1 unless the constructor finds a matching client or CodeClient is set.
        /// </summary>
        int _code_client = -1;


        public CodeBarre()
        {

        }

        /// <summary>
        /// The order matters: characters are mapped to digits first, the type is read from index 1
        /// only for a valid code, and the database lookups run only for Normal or Special types. An
        /// invalid code returns early with TypeCode left at Unknwown.
        /// </summary>
        public CodeBarre(string CodeInt)
        {
            if (NbChiffe12)
                _len_cb = 12;

            // A null CodeInt makes SetCodeBarre throw, so the constructor throws too.
            Code = SetCodeBarre(CodeInt);

            if (!EstCodeBarreValide)
                return;

            // Digits other than 0, 1, 3, 4 and 9 leave TypeCode at Unknwown, which also skips the
            // lookups below.
            switch (Code.Substring(1, 1))
            {
                case "0": TypeCode = TypeCodeBarre.Normal;
                    break;
                case "1": TypeCode = TypeCodeBarre.Cnil;
                    break;
                case "3": TypeCode = TypeCodeBarre.Cheque;
                    break;
                case "4": TypeCode = TypeCodeBarre.CourrierChequier;
                    break;
                case "9": TypeCode = TypeCodeBarre.Special;
                    break;
            }

            if (TypeCode == TypeCodeBarre.Normal || TypeCode == TypeCodeBarre.Special)
            {
                // Patch si client d'un pv autorisé
                try
                {
                    string strSql;
                    // A code whose establishment part is listed in EtablissementsAutorises becomes
                    // AutrePv and no client is searched.
                    strSql = "SELECT Code_etab, Societe_etab FROM EtablissementsAutorises WHERE Code_etab = "
                            + CodeEtablissement.ToString();
                    if (CBdd.ExistRow(strSql, null))
                    {
                        TypeCode = TypeCodeBarre.AutrePv;
                        return;
                    }


                    // SQL SUBSTRING is 1-based, so position 8 over 5 characters matches C# indexes
                    // 7 to 11, the same slice as CodeClientCarte; card number 123 gives the
                    // pattern 00123.
                    string cab = CodeClientCarte.ToString("00000");
                    int numposcar = 8;
                    strSql = "SELECT id_cli FROM " + TableClient + " WHERE SUBSTRING (badge_cli, " + numposcar.ToString() + ", 5) LIKE '" + cab + "'";
                    DataRow dr = CBdd.GetDataRow(strSql, null);
                    // This exception and any database error are swallowed by the empty catch
                    // below, leaving _code_client at -1.
                    if (dr == null)
                        throw (new Exception("Aucun enregistrement dans le fichier client ne correspond au badge '" + cab + "' global (" + Code + ")"));
                    _code_client = -1;
                    // int.TryParse writes 0 when id_cli is not an integer, so that case gives 0
                    // rather than -1.
                    int.TryParse(dr[0].ToString(), out _code_client);
                }
                catch
                {
                    
                }
            }
        }

        //_________________________________________________________________________
        //
        //   Calcul de la clé de contrôle du code barre
        //_________________________________________________________________________


        private string CalculerCheckSumCB(string cb)
        {
            // Digits are weighted by their 1-based position from the left: even positions count
            // three times and odd ones once, and the check digit brings the sum up to a multiple
            // of ten. For 200000000000 only the 2 at position 1 counts, the sum is 2 and the digit
            // is (10 - 2) % 10 = 8. A non-digit makes Convert.ToInt32 throw and the method returns
            // an empty string, which matches no check digit.
            string checkDigit = "";
            try
            {
                int weightedSum = 0;
                int digit = 0;
                for (int i = cb.Length; i >= 1; i--)
                {
                    digit = Convert.ToInt32(cb.Substring(i - 1, 1));

                    if (i % 2 == 0)
                        weightedSum = weightedSum + digit * 3;
                    else
                        weightedSum = weightedSum + digit;
                }
                int checkValue = (10 - weightedSum % 10) % 10;
                checkDigit = checkValue.ToString();
            }
            catch
            {
            }
            return checkDigit;
        }

        //________________________________________________________________________
        //
        //   On passe le code barre reçu en numérique
        //________________________________________________________________________

        private string SetCodeBarre(string Code)
        {
            //Remplace les caractères alphabétiques contenus dans le code barre en caractère numérique
            string codeModif = "";
            // Each character found in alpha is replaced by the digit at the same index in num, so
            // the first character becomes 1 and the last becomes 0; any other character is kept as
            // it is.
            string alpha = "&é\"'(-è_çà";
            string num = "1234567890";
            for (int i = 0; i < Code.Length; i++)
            {
                int position = alpha.IndexOf(Code[i]);
                if (position >= 0)
                {
                    codeModif = codeModif + num[position].ToString();
                }
                else
                {
                    codeModif = codeModif + Code[i].ToString();
                }
            }
            return codeModif;
        }

        //_________________________________________________________________________
        //
        //   Test pour savoir si le code barre est une carte de fidélité
        //_________________________________________________________________________

        public bool EstCarteFideliteEtablissement(int IdEtab)
        {
            // Reads the type digit straight from Code rather than TypeCode, so a code reclassified
            // as AutrePv still passes here when its establishment matches.
            if (!EstCodeBarreValide)
                return false;
            if (Code.Substring(1, 1) != "0" && Code.Substring(1, 1) != "9")
                return false;
            if (IdEtab != CodeEtablissement)
                return false;
            return true;
        }

        //_________________________________________________________________________
        //
        //   Test pour savoir si le code barre est un courrier chéquier
        //_________________________________________________________________________

        public bool EstCourrierChequier(int IdEtab)
        {
            if (!EstCodeBarreValide)
                return false;
            if (TypeCode != TypeCodeBarre.CourrierChequier)
                return false;
            return true;
        }

        //_________________________________________________________________________
        //
        //   Retourne numéro d'offre du courrier chéquier le Xème offre PLV
        //_________________________________________________________________________

        public int NumeroOffreChequier
        {
            get
            {
                int numoff = -1;
                // Reads the card-number slice at indexes 7 to 11; a non-numeric slice gives 0, and
                // a Code shorter than 12 characters makes Substring throw.
                int.TryParse(Code.Substring(7, 5), out numoff);
                return numoff;
            }
        }

        //_________________________________________________________________________
        //
        //   Vérification qu'un string est effectivement un nombre
        //_________________________________________________________________________

        bool IsNumber(String s)
        {
            Boolean bYes = true;
            if (s == null || s == "")
                return false;
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    bYes = false;
                }
            }
            return bYes;
        }

        //_________________________________________________________________________
        //
        //   Retourne id_client à partir du Code barre carte fidélité/Cnil
        //_________________________________________________________________________

        public static int GetIdClientFromCnil(string CodeBarCnil)
        {
            if (NbChiffe12)
                _len_cb = 12;

            // Unlike EstCodeBarreValide, the length must match exactly, and neither the prefix nor
            // the check digit is tested.
            if (CodeBarCnil.Length != _len_cb)
                return -1;


            int idClient = -1;

            int.TryParse(CodeBarCnil.Substring(7, 5), out idClient);
            return idClient;
        }

        //_________________________________________________________________________
        //
        //   Retourne TRUE si le codebarre est valide
        //_________________________________________________________________________

        public bool EstCodeBarreValide
        {
            get
            {
                // Codes longer than _len_cb are not rejected; the check digit test below reads
                // only the first 13 characters.
                if (Code.Length < _len_cb)
                    return false;

                if (!IsNumber(Code) || (!Code.StartsWith("9") && !Code.StartsWith("2")))
                    return false;

                if (_len_cb > 12)
                {
                    // Example: 2000420012308 has prefix 2, the checksum of its first twelve digits
                    // is 8 and index 12 holds 8, so it is valid.
                    if (Code.Substring(12, 1) != CalculerCheckSumCB(Code.Substring(0, 12)))
                        return false;
                }

                return true;
            }
        }


        //_________________________________________________________________________
        //
        //   Retourne code établissement
        //_________________________________________________________________________
        public int CodeEtablissement
        {
            get
            {
                if (!EstCodeBarreValide)
                    return -1;
                // int.Parse cannot fail here because validity requires all digits; for
                // 2000420012308 this gives 42, and CodeClientCarte gives 123.
                return int.Parse(Code.Substring(2, 5));
            }
        }

        //_________________________________________________________________________
        //
        //   Retourne code client
        //_________________________________________________________________________
        public int CodeClientCarte
        {
            get
            {
                if (!EstCodeBarreValide)
                    return -1;
                return int.Parse(Code.Substring(7, 5));
            }
        }

        //_________________________________________________________________________
        //
        //     Retourne ou positionne l'id_client relatif au code barre courant
        //_________________________________________________________________________
        public int CodeClient
        {
            get { return _code_client; }
            set { _code_client = value; }
        }

        //_________________________________________________________________________
        //
        //     Récupère  l'id_client relatif au code client global
        //_________________________________________________________________________
        public int CodeClientFromNpai
        {
            get
            {
                try
                {
                    string strSql;

                    // When the code is invalid CodeClientCarte is -1, which goes into the query as
                    // is; a missing row is thrown, logged under Common.CodeClientFromNpai and
                    // reported as -1.
                    strSql = "SELECT id_cli FROM " + TableClient + " WHERE id_cli = " + CodeClientCarte.ToString();
                    DataRow dr = CBdd.GetDataRow(strSql, null);
                    if (dr == null)
                        throw (new Exception("Aucun enregistrement dans le fichier client ne correspond au code '" +
                            CodeClientCarte.ToString() + "' global (" + Code + ")"));
                    int idcli = -1;
                    int.TryParse(dr[0].ToString(), out idcli);
                    return idcli;
                }
                catch (Exception ex)
                {
                    telroNor.Error error = new telroNor.Error("Errors");
                    error.WriteError("Common.CodeClientFromNpai", ex, false);
                    return -1;
                }
            }
        }

        //_________________________________________________________________________
        //
        //     Récupère  l'id_client relatif au code client global
        //_________________________________________________________________________
        public static string GetIdCliFromBadge(string IdCarte)
        {
            try
            {
                string strSql;
                // If no client has a badge at all, the method returns an empty string without
                // searching or logging.
                strSql = "SELECT TOP 1 badge_cli FROM Clients WHERE badge_cli IS NOT NULL";
                DataRow dr = CBdd.GetDataRow(strSql, null);
                if (dr == null)
                    return "";

                int numposcar = 8;
                // A non-numeric IdCarte makes Convert.ToInt64 throw, which is logged and gives an
                // empty string; numbers longer than five digits keep all their digits and so
                // cannot match the five-character slice.
                string idcartesql = Convert.ToInt64(IdCarte).ToString("00000");
                strSql = "SELECT id_cli FROM Clients WHERE SUBSTRING (badge_cli, " + numposcar.ToString() + ", 5) LIKE '" + idcartesql + "'";
                dr = CBdd.GetDataRow(strSql, null);
                if (dr == null)
                    throw (new Exception("Aucun enregistrement dans le fichier client ne correspond au badge '" + IdCarte + "' global (" + IdCarte + ")"));
                
                return dr[0].ToString();
            }
            catch (Exception ex)
            {
                telroNor.Error error = new telroNor.Error("Errors");
                error.WriteError("Common.GetIdCliFromIdCarte", ex, false);
                return "";
            }
        }


    }
}
