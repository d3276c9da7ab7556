namespace FidelTools
{
    /// <summary>
    /// La recherche de clients telroNor, qui rend l'id choisi dans CodeClient (-1 si abandon).
    /// </summary>
    public class FrmRechercheClients : telroNor.FrmRechercheClients
    {
        public FrmRechercheClients(string Nom) : base(Nom)
        {
        }

        public int CodeClient
        {
            get
            {
                int id = -1;
                if (Tag != null) int.TryParse(Tag.ToString(), out id);
                return id;
            }
        }
    }
}
