/*
 * Holds a phone number with its country calling code, reports whether it is a valid mobile or
 * landline number, and formats it for international use. The constructor stores the raw number,
 * then SetNumero drops one leading zero and records the first digit's category in typeNumeroValue.
 * A Pays looked up from the given code supplies Indicatif, and the caller's type goes into
 * typeNumero. The two validity properties check for an empty number first, then call
 * IsNumeroValid, then compare typeNumero with the type they expect.
 */
using System;

namespace BeltaRo
{
    public class Telephone
    {
        public enum NumeroInvalid
        {
            Vide = 0,
            Indicatif = 1,
            Numero = 2,
            Longueur = 3,
            PasPortable = 4,
            PasFixe = 5,
            Valid = 6
        }
        /// <summary>
        /// Length is counted after the leading zero is removed, so "0612345678" becomes
        /// "612345678", which has 9 digits.
        /// </summary>
        public const int LongueurNumero = 9;
        public enum TypeNumero
        { 
            Portable = 0, 
            Fixe = 1,
            Autre=2
        } 
        /// <summary>
        /// Premier chiffre des numéros Français
        /// </summary>
        public enum TypeNumeroValue
        {
            Portable6 = 6,
            Portable7 = 7,
            Fixe5 = 5,
            Autre=0
        }
        private string _numero;
        private string _num_first;
        
        public Pays Pays;
        public string Numero
        {
            get { return _numero; }
        }
        /// <summary>
        /// Retourne le numéro avec l'indicatif,mais sans le 0 initial
        /// ex: +33123456789
        /// </summary>
        public string NumeroInternational
        {
            get { return "+"+ Indicatif.ToString()+_numero; }

        }
        /// <summary>
        /// Retourne le numéro avec l'indicatif,mais sans le 0 initial
        ///  Ex: +(33) 123456789
        /// </summary>
        public string NumeroInternationalFormated
        {
            get { return "+(" + Indicatif.ToString() + ") " + _numero; }

        }
        /// <summary>
        /// Set only from the constructor argument; the validity properties compare against this
        /// field, not against typeNumeroValue.
        /// </summary>
        public TypeNumero typeNumero = TypeNumero.Autre;
        /// <summary>
        /// Filled in by SetNumero from the first digit left after the zero is stripped.
        /// </summary>
        public TypeNumeroValue typeNumeroValue = TypeNumeroValue.Autre;
        public int Indicatif = 0;

        public Telephone()
        {          
        }
        public Telephone(string Numero,int Indicatif ,TypeNumero TypeNumero)
        {
            _numero = Numero;
            //Supprime le premier 0 éventuel
            SetNumero();
            // Indicatif is taken back from the Pays found for the code, not from the argument
            // itself.
            this.Pays = new Pays(Indicatif.ToString(),Pays.GetBy.Indicatif);
            this.Indicatif = this.Pays.Indicatif;
            this.typeNumero = TypeNumero;
            
        }
        private void SetNumero()
        {
            if (_numero == null) _numero = "";
            if (_numero.Length == 0) return;
            // Removes only one zero, so "0033612" becomes "033612".
            if (_numero.StartsWith("0")) _numero = _numero.Substring(1, _numero.Length - 1);
            if (_numero.Length == 0) return;
            // Worked example: "0712345678" becomes "712345678", its first digit is "7", and the
            // switch sets Portable7.
            _num_first = _numero.Substring(0,1);
            switch (_num_first)
            {
                case "6": this.typeNumeroValue = TypeNumeroValue.Portable6;break;
                case "7": this.typeNumeroValue = TypeNumeroValue.Portable7; break;
                case "5": this.typeNumeroValue = TypeNumeroValue.Fixe5; break;
                default: this.typeNumeroValue = TypeNumeroValue.Autre; break;
            }
        }
        private NumeroInvalid IsNumeroValid()
        {
            // The code is checked first, so a zero Indicatif hides any fault in the digits.
            if (Indicatif == 0) return NumeroInvalid.Indicatif;
            long v;
            // The digits must parse as a long before their length is checked against
            // LongueurNumero.
            if (!long.TryParse(_numero, out v)) return NumeroInvalid.Numero;
            else if (!(_numero.Length == LongueurNumero)) return NumeroInvalid.Longueur;
            return NumeroInvalid.Valid;
            
        } 
        public NumeroInvalid IsNumeroPortableValid
        {
            get
            {
                // An empty or blank number returns Vide before any other check runs.
                if (this.Numero.Trim() == "")
                {
                    return NumeroInvalid.Vide;
                }
                NumeroInvalid v = IsNumeroValid();
                {
                    if (v != NumeroInvalid.Valid) return v;
                    else if (this.typeNumero != TypeNumero.Portable) return NumeroInvalid.PasPortable;
                    return NumeroInvalid.Valid;
                }
                
            }
        }
        public NumeroInvalid IsNumeroFixeValid
        {
            get
            {
                if (this.Numero.Trim() == "")
                {
                    return NumeroInvalid.Vide;
                }
                NumeroInvalid v = IsNumeroValid();
                {
                    if (v != NumeroInvalid.Valid) return v;
                    else if (this.typeNumero != TypeNumero.Fixe) return NumeroInvalid.PasFixe;
                    return NumeroInvalid.Valid;
                }

            }
        }
    }
}
