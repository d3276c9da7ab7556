/*
 * Turns a scanned string into a barcode and classifies it. The constructor first replaces each
 * character found in a ten-character list with the digit at the same position in "1234567890". It
 * then checks length, digits, leading digit and, for 13-character codes, the checksum. The second
 * character picks the type. A Normal or Special code whose establishment number matches an entry
 * of mySession.AllAutresPV becomes AutrePv.
 */
using System;

namespace BeltaRo
{
    public class CodeBarre
    {
        public const string RAD_CNIL_WEB = "81";
        public string BarCode;
        public AutrePv AutrePV;

        public TypeCodeBarre TypeCode = TypeCodeBarre.Unknwown;
        /// <summary>
        /// Thirteen characters, including the check digit; 12 when the session setting asks for it.
        /// </summary>
        private int _len_cb = 13;

        public CodeBarre() { }

        public CodeBarre(string CodeInt)
        {
            // With 12 required characters the checksum test in EstCodeBarreValide is skipped.
            if (mySession.Conf.NombreChiffreCb12) _len_cb = 12;

            BarCode = SetCodeBarre(CodeInt);

            if (!EstCodeBarreValide())
            {
                // Input that fails validation becomes Unknwown if empty, otherwise Text.
                if (CodeInt == "") { TypeCode = TypeCodeBarre.Unknwown; }
                else TypeCode = TypeCodeBarre.Text;

            }
            else
            {
                // Validation guarantees at least 12 digits, so the second character always exists
                // here.
                switch (BarCode.Substring(1, 1))
                {
                    case "0":
                        TypeCode = TypeCodeBarre.Normal;
                        break;
                    case "1":
                        TypeCode = TypeCodeBarre.Cnil;
                        break;
                    case "3":
                        TypeCode = TypeCodeBarre.Cheque;
                        break;
                    case "4":
                        TypeCode = TypeCodeBarre.CourrierChequier;
                        break;
                    case "9":
                        TypeCode = TypeCodeBarre.Special;
                        break;
                    default:
                        TypeCode = TypeCodeBarre.Unknwown;
                        break;
                }
                // on regarde si c'est un code interne a un autre PV
                AutrePV = EstAutreEtablissement(this);
                if (AutrePV != null) { TypeCode = TypeCodeBarre.AutrePv; }
            }
        }

        private string SetCodeBarre(string BarCode)
        {
            string SpecialCharacterM = "&é\"'(-è_çà", NormalMinusculeM = "1234567890", cad = "";
            for (int i = 0; i < BarCode.Length; i++)
            {
                // For example "é" sits at index 1 and becomes "2"; characters not in the list are
                // copied unchanged.
                int j = SpecialCharacterM.IndexOf(BarCode[i]);
                if (j >= 0) cad += NormalMinusculeM[j].ToString();
                else cad += BarCode[i].ToString();
            }
            return cad;
        }

        private bool IsNumber(string s)
        {
            bool isValidInteger = true;
            if (s == null || s == "") return false;
            foreach (char c in s)
            {
                if ((c < '0') || (c > '9'))
                {
                    isValidInteger = false;
                }
            }
            return isValidInteger;
        }

        private string CalculerCheckSumCB(string cb)
        {
            string strchecksum = "";
            // A non-digit makes Convert throw, and the empty result then never equals the compared
            // character in EstCodeBarreValide.
            try
            {
                int intTotal = 0;
                int intValueCB = 0;

                // Positions count from 1 at the left, and even positions weigh 3: "400638133393"
                // gives 20 + 3×23 = 89, so the check digit is 1.
                for (int i = cb.Length; i >= 1; i--)
                {
                    intValueCB = Convert.ToInt32(cb.Substring(i - 1, 1));

                    if (i % 2 == 0) intTotal = intTotal + (intValueCB * 3);
                    else intTotal = intTotal + intValueCB;
                }

                // The outer modulo turns 10 into 0 when the total is a multiple of 10.
                int checksum = (10 - (intTotal % 10)) % 10;
                strchecksum = checksum.ToString();
            }
            catch { }

            return strchecksum;
        }

        /// <summary>
        /// Characters beyond the required length are accepted and not examined except for being
        /// digits.
        /// </summary>
        public bool EstCodeBarreValide()
        {
            // il faut que la longueur soit bonne
            if (BarCode.Length < _len_cb) return false;

            // il faut que ce soit un nombre
            if (!IsNumber(BarCode) || (!BarCode.StartsWith("9") && !BarCode.StartsWith("2")))
                return false;

            // il faut que la checksum soit bonne
            if (_len_cb > 12)
            {
                // The 13th character must equal the checksum of the first twelve.
                if (BarCode.Substring(12, 1) != CalculerCheckSumCB(BarCode.Substring(0, 12)))
                    return false;
            }

            return true;
        }

        public int CodeEtablissement
        {
            get
            {
                if (!EstCodeBarreValide()) return -1;
                // Characters three to seven, e.g. "2012345…" gives 12345.
                return int.Parse(BarCode.Substring(2, 5));
            }
        }

        private bool EstWebCnil(int IdEtab)
        {
            if (!EstCodeBarreValide()) return false;
            if (BarCode.Substring(0, RAD_CNIL_WEB.Length) != RAD_CNIL_WEB) return false;
            if (IdEtab != CodeEtablissement) return false;
            return true;
        }

        public int NumeroOffreChequier
        {
            get
            {
                int i = -1;
                // On a parse failure TryParse sets i to 0, so the -1 is not kept.
                int.TryParse(BarCode.Substring(7, 5), out i);
                return i;
            }
        }

        public AutrePv EstAutreEtablissement(CodeBarre cb)
        {
            // The first entry with a matching IdEtab is returned; otherwise null.
            if (!(cb.TypeCode == TypeCodeBarre.Normal || cb.TypeCode == TypeCodeBarre.Special) || cb.CodeEtablissement == -1) return null;

            foreach (AutrePv eav in mySession.AllAutresPV)
            {
                if (cb.CodeEtablissement == eav.IdEtab) return eav;
            }

            return null;
        }

        public static string BadgeRetourCourrierChéquiers { get { return "9000000000001"; } }
    }
}
