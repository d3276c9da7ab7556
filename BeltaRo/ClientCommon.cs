/*
 * Client operations for badge lookup, creation from a CNIL voucher barcode, and deletion of one or
 * several clients. Creation first looks up whether the voucher already produced a client, then
 * creates one, and reports the outcome in a Result instead of throwing: Ok, ResultCnil, a message
 * and the client code.
 */
using System;

namespace BeltaRo
{
    /// <summary>
    /// Opérations clients communes à WO et à la caisse, sur la logique existante de Client et WO
    /// </summary>
    public class ClientCommon
    {
        /// <summary>
        /// Starts as success with CodeClient -1; each failure path sets Ok false and a ResultCnil
        /// value.
        /// </summary>
        public class Result
        {
            public enum ResuntBonCnil { Ok, ClientExistantAlternatif, Erreur }

            public bool Ok = true;
            public string Message = "";
            public ResuntBonCnil ResultCnil = ResuntBonCnil.Ok;
            public int CodeClient = -1;
        }

        /// <summary>
        /// Client porteur du badge, null si aucun
        /// </summary>
        public Client GetClientFromBadge(string Badge)
        {
            Client cl = new Client(Badge, false);
            // RowCli is null when no client row matched the badge.
            return cl.RowCli == null ? null : cl;
        }

        /// <summary>
        /// Crée le client du bon CNIL ; s'il existe déjà, retourne son code avec ClientExistantAlternatif
        /// </summary>
        public Result CreerClientFromCnil(CodeBarre Cb)
        {
            Result res = new Result();
            try
            {
                // Looks the voucher up by its barcode to refuse creating the same client twice.
                Client existant = new Client(Cb.BarCode, Client.InitFrom.Cnil);
                if (existant.RowCli != null)
                {
                    // Ok is false yet CodeClient holds the existing client, so the caller can fall
                    // back to that client.
                    res.Ok = false;
                    res.ResultCnil = Result.ResuntBonCnil.ClientExistantAlternatif;
                    res.CodeClient = existant.Code;
                    res.Message = "Ce bon a déjà servi à créer la fiche de " + existant.Prenom + " " + existant.Nom;
                    return res;
                }
                Client cl = new Client(false);
                // On failure CodeClient is left at -1.
                if (!cl.CreerClientFromCnil(Cb.BarCode))
                {
                    res.Ok = false;
                    res.ResultCnil = Result.ResuntBonCnil.Erreur;
                    res.Message = "Création du client impossible";
                    return res;
                }
                res.CodeClient = cl.Code;
            }
            catch (Exception ex)
            {
                // Exceptions, including from the Client constructors, become an Erreur result with
                // the full error text.
                res.Ok = false;
                res.ResultCnil = Result.ResuntBonCnil.Erreur;
                res.Message = Error.GetFullErrorMessage(ex);
            }
            return res;
        }

        public static void DeleteClient(string IdClient)
        {
            // int.Parse throws on a non-numeric id; nothing here catches it.
            new Client(int.Parse(IdClient), false).SupprimerClient();
        }

        public static bool DeleteListeClients(string strWhere, bool InsertInDeleledtTable)
        {
            // Passes null as the second argument to WO.DeleteListeClients.
            return WO.DeleteListeClients(strWhere, null, InsertInDeleledtTable);
        }
    }
}
