using System.Windows.Forms;
using BeltaRo;

namespace ControleClientFidelisation
{
    /// <summary>
    /// Controle invisible de la fiche client : "Simuler Carte" fidélise le client comme si son badge
    /// était scanné au module caissier (ControleFidelisation.Fideliser).
    /// </summary>
    public class ControleClientFidelisation : UserControl
    {
        private global::ControleFidelisation.ControleFidelisation ctlFidelisation = new global::ControleFidelisation.ControleFidelisation();

        public void Fidelise(Client client)
        {
            ctlFidelisation.Fideliser(client.CB);
        }
    }
}
