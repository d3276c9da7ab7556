using System;

namespace BeltaRo
{
    /// <summary>
    /// Type d'historique
    /// </summary>
    public enum TypeHis
    {
        /// <summary>
        /// Création de l'historique
        /// </summary>
        Creation = 0,

        /// <summary>
        /// Passage
        /// </summary>
        Passage = 1,

        /// <summary>
        /// Dépense
        /// </summary>
        Depense = 2,

        /// <summary>
        /// Visite
        /// </summary>
        Visite = 5,

        /// <summary>
        /// Anniversaire
        /// </summary>
        Anniversaire = 11,

        /// <summary>
        /// Fidélité
        /// </summary>
        Fidelite = 12,

        /// <summary>
        /// Sms
        /// </summary>
        Sms = 13,

        /// <summary>
        /// Mail
        /// </summary>
        Mail = 14,

        /// <summary>
        /// Entree
        /// </summary>
        Entree = 20,

        /// <summary>
        /// Sms / Mail
        /// </summary>
        SmsMail = 99,

        /// <summary>
        /// Tous les types
        /// </summary>
        Tous = 100,

        // noms des filtres des médias
        CHEQUE_CADEAU = 101,
        CAMPAGNE = 102,
        SMS = Sms, MAIL = Mail, SMS_MAIL = SmsMail, TOUS = Tous, MEDIA = Tous, na = Tous,
        SMS_RECU = Sms, MAIL_RECU = Mail, CHQ_ANNIVERSAIRE = Anniversaire, CHQ_COURRIER = Fidelite
    }
}
