namespace telroNor
{
    public static class AppSettings
    {
        /// <summary>
        /// Noms des colonnes de la table Clients
        /// </summary>
        public enum ut_cli
        {
            id_cli,
            naissance_cli,
            solde_cli,
            photo_cli
        }
    }
}
