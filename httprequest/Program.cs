/*
 * Sends one HTTP request described by command-line switches and records the outcome in a text
 * file. Main parses the switches, checks that an output file and a URL were given, then builds the
 * request, optionally posting form parameters. It writes "OK" plus the trimmed response body, or
 * "NOK" plus an error message. TrustCertificate is attached to certificate validation before the
 * request is created.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace httprequest {
    class Program {
        static void Main(string[] args) {
            string l_url = "";
            string l_useragent = "";
            string l_login = "";
            string l_password = "";
            string l_domain = "";
            string l_parameters = "";
            string l_file = "";
            for (int i = 0; i < args.Length; i++) {
                if (args[i].IndexOf("-url:") == 0) {
                    l_url = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-file:") == 0) {
                    l_file = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-login:") == 0) {
                    l_login = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-password:") == 0) {
                    l_password = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-domain:") == 0) {
                    l_domain = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-parameters:") == 0) {
                    l_parameters = args[i].Substring(args[i].IndexOf(":") + 1);
                }
                if (args[i].IndexOf("-useragent:") == 0) {
                    l_useragent = args[i].Substring(args[i].IndexOf(":") + 1);
                }
            }
            // Without a file there is nowhere to write the result, so the message goes to the
            // console instead.
            if (l_file == "") {
                Console.WriteLine("Aucun fichier défini");
                return;
            }
            if (l_url == "") {
                File.WriteAllText(l_file, "NOK\r\nURL non renseignée");
                return;
            }
            try {
                // The handler is added to a process-wide static callback, so it applies to every
                // request in this process.
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(TrustCertificate);
                HttpWebRequest objRequest = (HttpWebRequest) WebRequest.Create(l_url);
                objRequest.ContentType = "application/x-www-form-urlencoded";
                if (l_useragent != "") {
                    objRequest.UserAgent = l_useragent;
                }
                if (l_login != "") {
                    // Login, password and domain go to the request's proxy, not to the target
                    // server.
                    objRequest.Proxy.Credentials = new NetworkCredential(l_login, l_password, l_domain);
                }
                // Any non-empty parameters switch turns the request into a POST. The text is
                // encoded as ASCII. ContentLength must be set before GetRequestStream is called.
                if (l_parameters != "") {
                    objRequest.Method = "POST";
                    byte[] lbPostBuffer = Encoding.ASCII.GetBytes(l_parameters);
                    objRequest.ContentLength = lbPostBuffer.Length;
                    Stream objPostData = objRequest.GetRequestStream();
                    objPostData.Write(lbPostBuffer, 0, lbPostBuffer.Length);
                    objPostData.Close();
                }
                HttpWebResponse objResponse = (HttpWebResponse) objRequest.GetResponse();
                Stream objStrResponse = objResponse.GetResponseStream();
                StreamReader objReaderPost = new StreamReader(objStrResponse);
                File.WriteAllText(l_file, "OK\n" + objReaderPost.ReadToEnd().Trim());
            } catch (Exception ex) {
                // Any exception gives "NOK" and its message, including the WebException that
                // GetResponse throws for HTTP error statuses.
                File.WriteAllText(l_file, "NOK\n" + ex.Message);
            }
        }
        private static bool TrustCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors) {
            // A certificate is accepted only when validation reported no policy errors.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}
