using System;

namespace BeltaRo
{
    /// <summary>
    /// Type du poste
    /// </summary>
    public enum tpPoste
    {
        /// <summary>
        /// On est le poste serveur
        /// </summary>
        Serveur = 0,

        /// <summary>
        /// On est le poste autonome
        /// </summary>
        Autonome = 1,

        /// <summary>
        /// On est le poste client
        /// </summary>
        Client = 2
    }
}
