/*
 * Asks for a client's loyalty badge through a modal FrmAskBarCode and writes the outcome to the
 * Clients table. When CollecteDonnee is set, it returns true without showing anything. Otherwise
 * it reads the dialog's Return after it closes, builds one UPDATE for the client's row from the
 * badge, the associated field and the loyalty type, then calls InitClient on the client. It
 * returns true only when that update ran, and false when no loyalty type came back, when a
 * required badge is missing, or after an error.
 */
using System;
using System.Windows.Forms;
using BeltaRo;

namespace ControleAskBadge
{
    public partial class ControleAskBadge : UserControl
    {
        public bool AskCodeBadge(Client client ,FrmAskBarCode.ShowFidelites showFidelites)
        {            
            try            {  

                if(mySession.ParamsCommuns.CollecteDonnee)
                    return true;

                using FrmAskBarCode FrmA= new FrmAskBarCode(client ,showFidelites);
                FrmA.ShowDialog();

                // Return.Fidelite stays null when the dialog was closed before any loyalty type
                // could be matched.
                if(FrmA.Return.Fidelite==null)
                    return false;


                // Valide can set Fidelite before rejecting a barcode, so a type that needs a badge
                // can arrive here with CB still null; that case falls to the false branch.
                if( !FrmA.Return.Fidelite.DoitFideliser ||
                    (FrmA.Return.CB!=null && FrmA.Return.CB.BarCode!=null) )
                {
                    string req = "UPDATE Clients SET ";
                    string RajVirgule = "";

                    // The condition above guarantees CB.BarCode is present whenever DoitFideliser
                    // is true.
                    if (FrmA.Return.Fidelite.DoitFideliser)
                    {
                        req = req + "badge_cli = " + mySession.Cbdd.SqlText(FrmA.Return.CB.BarCode) + " ";
                        RajVirgule = ", ";
                    }

                    // With a badge and ChampAssocie "X", the text becomes "UPDATE Clients SET
                    // badge_cli = <SqlText of badge> , X = 1,  TypeFidel_cli = <SqlText of type>
                    // WHERE id_cli = <code>".
                    if( FrmA.Return.ChampAssocie!=null && showFidelites ==FrmAskBarCode.ShowFidelites.Show )
                    {
                        req = req + RajVirgule + FrmA.Return.ChampAssocie + " = 1, ";
                        req = req + " TypeFidel_cli = " + mySession.Cbdd.SqlText(FrmA.Return.TypeFidel);
                    }
                    else
                        if (FrmA.Return.TypeFidel != "" && FrmA.Return.TypeFidel != null)                            
                        {
                            req = req + RajVirgule + " TypeFidel_cli = " + mySession.Cbdd.SqlText(FrmA.Return.TypeFidel);
                        }

                    req = req + " WHERE id_cli = " + client.Code.ToString();
                    mySession.Cbdd.ExecuteNonQuery(req);
                    client.InitClient(false);


                    // Same condition as the associated-field branch, so points are set only when
                    // that field was switched on.
                    if (FrmA.Return.ChampAssocie != null && showFidelites == FrmAskBarCode.ShowFidelites.Show)
                        client.SetPointsACreation();

                    return true;

                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown here and the method falls through to return false.
                ctlMessageBox.ShowMessage("Erreur : " + mySession.Error.GetFullErrorMessage(ex), "AskCodeBadge", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }

            return false;
        }
    }    
}
