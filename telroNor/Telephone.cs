/*
 * Holds a phone number with its country code and type. The constructors drop a leading 0 from a
 * 10-character number and add "+" to the code. CheckValide returns a French error message, or an
 * empty string when the number passes.
 */
using System;

namespace telroNor
{
    class Telephone
    {
        public enum TypeTelephone { Gsm, Fixe}

        private TypeTelephone _type_tel;
        private string[] _start_gsm = new string[] { "6", "7" };
        private string _code_pays = "+33";
        private string _numero;

        public Telephone(string Numero, TypeTelephone TypeTel)
        {
            _type_tel = TypeTel;
            _numero = Numero;
            SetNumero();
        }

        public Telephone(string CodePays, string Numero, TypeTelephone TypeTel)
        {
            _type_tel = TypeTel;
            _code_pays = CodePays;
            _numero = Numero;
            SetNumero();
        }

        private void SetNumero()
        {
            // Numbers shorter than 9 characters skip all normalising, so a code given without "+"
            // keeps that form; CheckValide then reports the "+" message before the length one.
            if (_numero.Length < 9) return;

                //enlever le premier chiffre (0 initial)
            if (_numero.Length == 10)
                _numero = _numero.Substring(1);
            if (!_code_pays.StartsWith("+"))
                _code_pays = "+" + _code_pays;
        }

        public string CheckValide()
        {
            long nb = -1L;

            // long.TryParse accepts a leading sign, so "+33" passes here and the next line checks
            // for the "+".
            if (!long.TryParse(_code_pays, out nb)) return "Le code internationnal ne doit comporter que des chiffres";
            if (!_code_pays.StartsWith("+")) return "Le code international doit commencer par +";
            if (!long.TryParse(_numero, out nb)) return "Le numéro ne doit comporter que des chiffres";
            if (_numero.Length < 9) return "Le numéro de téléphone doit comporter au moins 9 chiffres";
            if (_type_tel == TypeTelephone.Gsm)
            {
                string res = "";
                // Builds a comma list of the unmatched prefixes and clears it on the first match,
                // e.g. "612345678" → "" (valid) and "512345678" → "6,7," with its trailing comma
                // kept.
                foreach (string s in _start_gsm)
                {
                    if (_numero.StartsWith(s))
                    {
                        res = "";
                        break;
                    }
                    else
                        res += s + ",";
                }
                if (res != "")
                {
                    res = "Le numéro de téléphone doit commencer par " + res;
                    return res;
                }
            }
            return "";
        }
    }
}
