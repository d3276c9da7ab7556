/*
 * Splits an e-mail address into the identifier before the first "@", the server between that "@"
 * and the last ".", and the extension after the last ".", recording the outcome in
 * IsAdresseMailValid. The checks run in order and each failure overwrites the one before, so only
 * the last failed check is kept, and Valid remains only if none fail. A blank or whitespace-only
 * address sets Vide and leaves every part, Adresse included, empty.
 */
using System;


namespace BeltaRo
{
    public class AdresseMail
    {

        public enum AdresseMailInvalid
        {
            Vide =0,
            Arobase =1,
            Point =2,
            Identifiant =3,
            Serveur=4,
            Extention=5,
            Valid=6
        }
        public string Adresse=@"";
        public string Server = @"";
        public string Identifiant = @"";
        public string Extention = @"";
        public AdresseMailInvalid IsAdresseMailValid = AdresseMailInvalid.Valid;

        public AdresseMail(){}

        public AdresseMail(string Adresse)
        {
            if (Adresse.Trim() == "")
            {
                IsAdresseMailValid = AdresseMailInvalid.Vide;
                return ;
            }
                this.Adresse = Adresse;
                int IAth = Adresse.IndexOf(@"@");
                int IPoint = Adresse.LastIndexOf(@".");
                if (IAth > -1)
                {
                    Identifiant = Adresse.Substring(0, IAth);
                    if (Identifiant.Trim() == "") IsAdresseMailValid = AdresseMailInvalid.Identifiant;
                }
                else IsAdresseMailValid = AdresseMailInvalid.Arobase;
                // A dot that sits before the "@", or no dot at all, fails this test and sets
                // Point.
                if (IPoint > IAth)
                {
                    Server = Adresse.Substring(IAth + 1, IPoint - IAth - 1);
                    if (Server.Trim() == "") IsAdresseMailValid = AdresseMailInvalid.Serveur;
                }
                else IsAdresseMailValid = AdresseMailInvalid.Point;
                // When the dot is the last character, IPoint equals Length - 1, so the extension
                // would be empty and Extention is set instead.
                if (IPoint < (Adresse.Length - 1))
                {
                    Extention = Adresse.Substring(IPoint + 1);
                }
                else IsAdresseMailValid = AdresseMailInvalid.Extention;

            
            

        }
    }
}
