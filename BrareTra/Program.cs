/*
 * Sends one receipt lookup to the checkout web service and writes the answer as XML-like text.
 * Main reads five command-line arguments into a scanTaf request, calls the service synchronously,
 * and writes the formatted reply to the file named by the first argument and to the console. A
 * running log of the inputs goes to brareTra.log in the working directory. Any exception replaces
 * that log with the exception's message and stack trace.
 */
using System;
using System.Text;

namespace BrareTra
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // With the wrong argument count, each argument is logged with a 1-based number,
                // e.g. "a","b" gives "1. a" and "2. b", and no request is sent.
                if (args.Length != 5)
                {
                    sb.AppendLine("Invalid args");
                    int i = 1;
                    foreach (var v in args)
                        sb.AppendLine(i++ + ". " + v);
                    System.IO.File.WriteAllText(System.IO.Directory.GetCurrentDirectory() + "/brareTra.log", sb.ToString());

                    return;
                }
                Pelsanor.scanTafCheckoutTafRequestCmd r = new Pelsanor.scanTafCheckoutTafRequestCmd();

                r.mode = "r";
                sb.AppendLine("Mode : r");
                // "-1" leaves DepartmentIDSpecified false so the serializer omits the element; any
                // other text goes to short.Parse, and non-numeric or out-of-range text throws into
                // the catch.
                if (args[2] != "-1")
                {
                    sb.AppendLine("Rayon = " + args[2]);
                    r.DepartmentID = short.Parse(args[2]);
                    r.DepartmentIDSpecified = true;
                }
                else
                {
                    sb.AppendLine("Pas de rayon");
                    
                    r.DepartmentIDSpecified = false;
                }
                sb.AppendLine("Date = " +args[4]);
                // The date string is passed through unparsed.
                r.ReceiptDate = args[4];
                if (args[3] != "-1")
                {
                    sb.AppendLine("Balance = " + args[3]);
                    r.ScaleID = short.Parse(args[3]);
                    r.ScaleIDSpecified = true;
                }
                else
                {
                    sb.AppendLine("Pas de balance");
                    r.ScaleIDSpecified = false;
                }
                sb.AppendLine("Ticket = " + args[1]);
                r.ReceiptID = int.Parse(args[1]);

                r.ReceiptIDSpecified = true;

                // The service URL comes from the application settings.
                BrareTra.Pelsanor.CheckoutTafService service = new Pelsanor.CheckoutTafService();

                BrareTra.Pelsanor.scanTafResponseReturn result = service.scanTaf(r);

                StringBuilder resultat = new StringBuilder();

                resultat.AppendLine("<Receipt>");
                // Enums print their names, e.g. TICKET; the Specified flags are not checked, so
                // absent numeric fields print as 0.
                resultat.AppendLine("    <CheckoutTAFType>" + result.CheckoutTAFType + "</CheckoutTAFType>");
                resultat.AppendLine("    <ReceiptID>" + result.ReceiptID+ "</ReceiptID>");
                resultat.AppendLine("    <DepartmentID>" + result.DepartmentID + "</DepartmentID>");
                resultat.AppendLine("    <ScaleID>" + result.ScaleID + "</ScaleID>");
                resultat.AppendLine("    <ReceptDate>" + result.ReceiptDate + "</ReceptDate>");
                resultat.AppendLine("    <ArticleData>");
                int i1 = 0;
                // If the reply has no ArticleData elements the array is null and the loop throws,
                // which ends in the catch.
                foreach (var r1 in result.ArticleData)
                {
                    resultat.AppendLine("        <item id=\"" + i1 + "\">");
                    resultat.AppendLine("            <UAN>" + r1.UAN + "</UAN>");
                    // Only Name is escaped, so characters such as & or < become entities.
                    resultat.AppendLine("            <Name>" + System.Security.SecurityElement.Escape(r1.Name) + "</Name>");
                    resultat.AppendLine("            <PLUType>" + r1.PLUType + "</PLUType>");
                    resultat.AppendLine("            <ArticleWeight>" + r1.ArticleWeight + "</ArticleWeight>");
                    resultat.AppendLine("            <NoOfItems>" + r1.NoOfItems + "</NoOfItems>");
                    resultat.AppendLine("            <BasePrice>" + r1.BasePrice + "</BasePrice>");
                    resultat.AppendLine("            <Amount>" + r1.Amount + "</Amount>");
                    resultat.AppendLine("        </item>");
                    ++i1;
                }
                resultat.AppendLine("    </ArticleData>");
                resultat.AppendLine("    <CheckoutDate>" + result.CheckoutDate + "</CheckoutDate>");
                resultat.AppendLine("</Receipt>");

                System.IO.File.WriteAllText(args[0], resultat.ToString());
                Console.Out.WriteLine(resultat);
                // The input log is written only after a successful call.
                System.IO.File.WriteAllText(System.IO.Directory.GetCurrentDirectory() + "/brareTra.log", sb.ToString());
            }
            catch (Exception ex)
            {
                // WriteAllText overwrites the file, so only the exception text remains.
                System.IO.File.WriteAllText(System.IO.Directory.GetCurrentDirectory() + "/brareTra.log", ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
