namespace ControleSaisieBorne
{
    /// <summary>
    /// Mode d'appel de la saisie client (FrmSaisieCnil)
    /// </summary>
    public enum FormCallSaisieCnil { SaisieBorne, Caisse, Administration, Creation = Caisse }
}
