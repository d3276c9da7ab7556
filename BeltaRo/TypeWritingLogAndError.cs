namespace BeltaRo
{
    /// <summary>
    /// Enumération des types d'écriture d'erreurs possibles
    /// </summary>
    public enum TypeWritingLogAndError
    {
        /// <summary>
        /// Erreur écrits sur fichiers texte
        /// </summary>
        WriteErrorOnly = 0,

        /// <summary>
        /// Dataset
        /// </summary>
        DataSet = 1,

        /// <summary>
        /// Erreurs écrites dans observateur d'évènements
        /// </summary>
        Event = 2,

        /// <summary>
        /// Toutes les méthodes
        /// </summary>
        All = 3,

        /// <summary>
        /// Dataset uniquement
        /// </summary>
        DataSetOnly = 4,

        /// <summary>
        /// Evènnement uniquement
        /// </summary>
        EventOnly = 5,

        /// <summary>
        /// Dataset et évènement
        /// </summary>
        DatasetAdnEvent = 6,

        /// <summary>
        /// Tâches journalières : base de données
        /// </summary>
        Everyday = 7,

        File = WriteErrorOnly,
        Write = WriteErrorOnly,
        WriteOnly = WriteErrorOnly
    }
}
