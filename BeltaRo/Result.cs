/*
 * Holds the outcome of one barcode operation: return code, barcode and type, customer names,
 * messages, amount, balance and points, each starting unknown, empty or zero.
 */
using System;


namespace BeltaRo
{
    public class Result
    {
        public TypeCodeRetour CodeRetour = TypeCodeRetour.Inconnu;
        public string CodeBarre = "";
        public TypeCodeBarre TypeCode = TypeCodeBarre.Unknwown;
        public string PrenomClient = "";
        public string NomClient = "";
        public string ErrorMessage = "";
        public string Comment = "";
        public Double Montant = 0;
        public Double Solde = 0;
        public int Points = 0;
    }
}
