// Exemple de caisse : ce que le programme de caisse fait avec l'interface 016, et rien de plus.
// Connexion par frmLogin, puis appel de la méthode nommée sur la ligne de commande et affichage des champs rendus.
using System;
using System.Globalization;
using System.Windows.Forms;
using BeltaRo;
using InterfaceWoCaisse;

namespace TillExample
{
    static class Program
    {
        const string USAGE = "TillExample.exe [-user:NOM -pwd:MOTDEPASSE] Methode [valeurs]\n" +
            "  FideliseCaisse | FideliseAutonome | AfficheFicheClient\n" +
            "  SetMontantCaisse CODE MONTANT\n" +
            "  ManageFicheClientCaisse Champ=valeur... (IdCaisse Nom Prenom Civilite Adresse CodePostal Ville Pays Indicatif DateNaissance Telephone Mail Societe Badge)\n" +
            "  DeleteFicheClientCaisse IDCAISSE";

        [STAThread]
        static int Main(string[] args)
        {
            string user = null, pwd = null;
            int i = 0;
            // Options are read only while arguments start with "-", so the first other argument is
            // the method and all later ones are its values. For example, "-user:NOM -pwd:x
            // SetMontantCaisse C1 12,5" stops at i = 2 and gives method SetMontantCaisse and
            // values {C1, 12,5}. An option other than -user: or -pwd: is skipped.
            for (; i < args.Length && args[i].StartsWith("-"); i++)
            {
                // Substring(6) and Substring(5) drop the six-character prefix "-user:" and the
                // five-character prefix "-pwd:".
                if (args[i].StartsWith("-user:")) user = args[i].Substring(6);
                else if (args[i].StartsWith("-pwd:")) pwd = args[i].Substring(5);
            }
            // With no argument left after the options there is no method to call, so the usage
            // text is printed and the exit code is 2.
            if (i >= args.Length) { Console.WriteLine(USAGE); return 2; }
            string method = args[i];
            string[] values = new string[args.Length - i - 1];
            Array.Copy(args, i + 1, values, 0, values.Length);

            // Connexion : frmLogin ouvre la session (InitFidelisation.SetSession) et contrôle le mot de passe.
            // Avec -user/-pwd, l'exemple remplit la fenêtre et la valide comme le ferait l'opérateur.
            frmLogin login = new frmLogin(null);
            // The handler runs on Shown, so the controls exist before they are filled.
            // Controls.Find with true searches child controls at any depth. PerformClick sends the
            // entry through the same button handler an operator's click would. Without -user the
            // window waits for the operator.
            if (user != null)
                login.Shown += (s, e) =>
                {
                    ((ComboBox)login.Controls.Find("cboUsers", true)[0]).Text = user;
                    ((TextBox)login.Controls.Find("txtPwd", true)[0]).Text = pwd ?? "";
                    ((Button)login.Controls.Find("btValid", true)[0]).PerformClick();
                };
            login.ShowDialog();
            // ShowDialog returns only when the login window closes. However it closed, only
            // IdentificationValide.Ok lets a method run; otherwise the message is printed and the
            // exit code is 1.
            if (!login.IdentificationValide.Ok)
            {
                Console.WriteLine("Login: " + login.IdentificationValide.ErrorMessage);
                return 1;
            }

            // Each case builds its interface object only after the login succeeded. A name
            // matching no case prints the usage text and gives exit code 2.
            switch (method)
            {
                case "FideliseCaisse":
                    Print(new Fidelisation().FideliseCaisse());
                    break;
                case "FideliseAutonome":
                    Print(new Fidelisation().FideliseAutonome());
                    break;
                case "AfficheFicheClient":
                    Print(new Fidelisation().AfficheFicheClient());
                    break;
                case "SetMontantCaisse":
                    // Commas become dots before parsing with the invariant culture, so "12,5" and
                    // "12.5" both give 12.5 on any machine locale.
                    Print(new Fidelisation().SetMontantCaisse(values[0], double.Parse(values[1].Replace(',', '.'), CultureInfo.InvariantCulture)));
                    break;
                case "ManageFicheClientCaisse":
                    FicheClientCaisse fc = new FicheClientCaisse();
                    // Each value is split at its first '=', so "Mail=a=b" sets Mail to "a=b".
                    // Civilite is parsed by enum member name. Any other name is looked up as a
                    // public field of FicheClientCaisse and set by reflection to the text as
                    // given, with matching that is case-sensitive.
                    foreach (string v in values)
                    {
                        int eq = v.IndexOf('=');
                        string name = v.Substring(0, eq), val = v.Substring(eq + 1);
                        if (name == "Civilite") fc.Civilite = (CiviliteClient)Enum.Parse(typeof(CiviliteClient), val);
                        else typeof(FicheClientCaisse).GetField(name).SetValue(fc, val);
                    }
                    Print(new InterfaceWoCaisse.FicheClient().ManageFicheClientCaisse(fc));
                    break;
                case "DeleteFicheClientCaisse":
                    Print(new InterfaceWoCaisse.FicheClient().DeleteFicheClientCaisse(values[0]));
                    break;
                default:
                    Console.WriteLine(USAGE);
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// Montant is written with the invariant culture, so its decimal separator is a dot
        /// whatever the locale.
        /// </summary>
        static void Print(Result r)
        {
            Console.WriteLine("CodeRetour=" + r.CodeRetour);
            Console.WriteLine("TypeCode=" + r.TypeCode);
            Console.WriteLine("CodeBarre=" + r.CodeBarre);
            Console.WriteLine("Montant=" + r.Montant.ToString(CultureInfo.InvariantCulture));
            Console.WriteLine("NomClient=" + r.NomClient);
            Console.WriteLine("ErrorMessage=" + r.ErrorMessage);
        }

        static void Print(ReturnFicheClientCaisse r)
        {
            Console.WriteLine("CodeRetour=" + r.CodeRetour);
            Console.WriteLine("IdCaisse=" + r.IdCaisse);
            Console.WriteLine("IdLanlerix=" + r.IdLanlerix);
            Console.WriteLine("Doublon=" + r.Doublon);
            Console.WriteLine("ErrorMessage=" + r.ErrorMessage);
        }
    }
}
