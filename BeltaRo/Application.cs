namespace BeltaRo
{
    /// <summary>
    /// Yes and No share the values of Open and Close, so comparisons cannot tell them apart and
    /// ToString may return either name.
    /// </summary>
    public enum OpenClavierVirtuel { Open, Close, Yes = Open, No = Close };
    /// <summary>
    /// Wo is the same value as WeaponOffice, not a separate origin.
    /// </summary>
    public enum ApplicationFrom { WeaponOffice, ModuleCaisse, Ctx, QuateroFidelisationCaisse, QuateroFidelisationPV, Wo = WeaponOffice };

    /// <summary>
    /// Gérer l'écriture dans le fichier paramètre
    /// </summary>
    public enum ConfigFile { WebApplication, WidowsApplication, NoAppsettings }

    /// <summary>
    /// Gérer les différents type de retour
    /// </summary>
    public enum TypeCodeRetour
    {
        /// <summary>
        /// Fidelisation Ok
        /// </summary>
        FidelisationOk,
        /// <summary>
        /// Fidelisation passage
        /// </summary>
        FidelisationPassage,
        /// <summary>
        /// Client invalide
        /// </summary>
        ClientInvalide,
        /// <summary>
        /// Fiche client
        /// </summary>
        FicheClient,
        /// <summary>
        /// AdoAcomp
        /// </summary>
        AdoAcomp,
        /// <summary>
        /// Erreur
        /// </summary>
        Erreur,
        /// <summary>
        /// Inconnu
        /// </summary>
        Inconnu,
        /// <summary>
        /// Protection_cheque_fidelite
        /// </summary>
        ChequeFidelite,
        /// <summary>
        /// Protection_cheque_anniversaire
        /// </summary>
        ChequeAnniversaire,
        /// <summary>
        /// Protection_cheque_campagne_courrier
        /// </summary>
        CampagneCourrier,
        /// <summary>
        /// Protection_cheque_autre_pv
        /// </summary>
        ChequeAutrePV,
        /// <summary>
        /// Chèque reçu mais déja utilisé 
        /// </summary>
        ChequeUtilise,

        /// <summary>
        /// Chèque reçu mais périmé
        /// </summary>
        ChequePerime,
        /// <summary>
        /// Client trouvé (point de vente)
        /// </summary>
        ClientTrouvePV_ok,
        /// <summary>
        /// Chèque inconnu
        /// </summary>
        ChequeInconnu,
        /// <summary>
        /// Codes retour de l'interface caisse
        /// </summary>
        NonTraite, ASK_CODE, CANCEL, CLIENT_DEVALIDE, CONTINUE_ASK, STOP_OPERATION, Valide,
        /// <summary>
        /// These aliases share values with earlier members, so a switch cannot list both names of
        /// one value as separate cases.
        /// </summary>
        Ok = FidelisationOk, FIDELISE = FidelisationOk, ERROR = Erreur,
        /// <summary>
        /// Converting a shared value to text may give either name, so do not rely on the enum name
        /// text for these members.
        /// </summary>
        Cheque_Inconnu = ChequeInconnu, ChequeDejaUtilise = ChequeUtilise, ChequeAniv = ChequeAnniversaire
    }

}
