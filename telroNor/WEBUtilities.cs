/*
 * Talks over HTTP to a points service that returns, adds and removes a client's four counters
 * (sms, mail, cfid, cani) and lists every client's points. Each call builds form-encoded
 * arguments, sends them with HttpPost or a WebClient download, and returns or parses the
 * plain-text reply. The host comes from IPServeurWeb, which reads the ServeurWeb1 or ServeurWeb2
 * parameter through Settings on every access, so each request also triggers database reads. Ping
 * is a separate ICMP reachability check.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Net.NetworkInformation;

namespace telroNor
{
  public class WEBUtilities
    {
        /// <summary>
        /// Selects which of the two configured web servers IPServeurWeb returns.
        /// </summary>
        public enum WebServeur
        {
            Un,
            Deux
        }
        public const string WebServerLocal = "127.0.0.1";
        public const string WebServerDistant = "points-server.example";
        /// <summary>
        /// Rewritten on every IPServeurWeb read, so it only holds the latest choice.
        /// </summary>
        private static WebServeur _index_server = WebServeur.Un;

        /// <summary>
        /// Sends one ICMP echo with a 32-byte ASCII payload; any exception, such as an unresolvable
        /// host, returns false instead of propagating.
        /// </summary>
        public static bool Ping(string uri)
        {// Retourne vrai si ping OK
            try
            {
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                PingOptions options = new PingOptions();

                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                byte[] buffer = Encoding.ASCII.GetBytes(data);

                // Wait 2000ms before timeout
                int timeout = 2000;

                PingReply reply = pingSender.Send(uri, timeout, buffer, options);
                return (reply.Status == IPStatus.Success);
            }

            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Sends parameters as an ASCII form body and returns the trimmed reply text. The caller
        /// must URL-encode the parameters first. Send and read errors are rethrown wrapped, with
        /// the original as InnerException.
        /// </summary>
        public static string HttpPost(string uri, string parameters, bool useProxy = false)
        {
            Exception ex = new Exception();
            WebRequest webRequest = WebRequest.Create(uri);
            if (useProxy)
            {
                // The proxy address comes from the proxy app setting; the true argument bypasses
                // the proxy for local addresses.
                string strproxy = new AppConfiguration().GetAppSettings("proxy", "");
               webRequest.Proxy = new WebProxy(strproxy, true);
            }
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            webRequest.Timeout = 120000;//2 min
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(parameters);
            Stream os = null;
            bool err = false;
            try
            { // send the Post
                // ContentLength must be set before GetRequestStream; with ASCII it equals the
                // character count.
                webRequest.ContentLength = bytes.Length;   //Count bytes to send
                os = webRequest.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);         //Send it
            }
            catch (Exception e)
            { // Error
                ex = e;
                err = true;
            }
            finally
            {
                // The request stream is closed in finally so the body is completed before
                // GetResponse, even after a write error.
                if (os != null)
                {
                    os.Close();
                }
            }
            if (!err)
            {
                try
                { // get the response
                    WebResponse webResponse = webRequest.GetResponse();
                    if (webResponse == null) { return null; }
                    StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                    return sr.ReadToEnd().Trim();
                }
                catch (Exception e)
                {
                    throw new Exception("WEBUtilities.HttPost", e);
                }
            }
            else throw new Exception("WEBUtilities.HttPost", ex);
        }

        public static string HttpGet(string uri, string parameters, bool useProxy = false)
        {
            Exception ex = new Exception();
            // Parameters are appended after ? unchanged, so they must already be encoded; an empty
            // string still leaves a trailing ?.
            WebRequest webRequest = WebRequest.Create(uri + "?" + parameters);
            if (useProxy)
            {
                string strproxy = new AppConfiguration().GetAppSettings("proxy", "");
                webRequest.Proxy = new WebProxy(strproxy, true);
            }
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "GET";
            webRequest.Timeout = 60000;//60 s

            try
            { // get the response
                WebResponse webResponse = webRequest.GetResponse();
                if (webResponse == null) { return null; }
                StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                return sr.ReadToEnd().Trim();

            }
            catch (Exception e)
            {
                throw new Exception("WEBUtilities.HttPost", e);
            }

        }

        /// <summary>
        /// Fills the ref counters from a reply of the form id;sms;mail;cfid;cani. For id 42 and
        /// reply "42;1.5;0;3;2" the prefix is stripped and the counters become 1.5, 0, 3 and 2. A
        /// reply not starting with the id leaves every counter unchanged.
        /// </summary>
        public static void GetPointsForOneClient(string IdClient, ref float ptsSMS, ref float ptsMail, ref float ptsCFid, ref float ptsCAni)
        {
            try
            {
                string strReponse = HttpPost("http://" + IPServeurWeb + "/get_points.php", "id=" + Uri.EscapeDataString(IdClient), false);
                if (strReponse.StartsWith(IdClient + ";") == false) return;
                strReponse = strReponse.Substring(IdClient.Length + 1);
                // The dots are swapped for the current culture's separator because float.TryParse
                // parses with the current culture.
                strReponse = strReponse.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                string[] sValues = strReponse.Split(';');
                // With any other field count, the counters keep the values passed by the caller.
                if (sValues != null && sValues.Length == 4)
                {
                    // A field that fails to parse sets its counter to 0, because TryParse always
                    // writes its out argument.
                    float.TryParse(sValues[0], out ptsSMS);
                    float.TryParse(sValues[1], out ptsMail);
                    float.TryParse(sValues[2], out ptsCFid);
                    float.TryParse(sValues[3], out ptsCAni);
                }
                // If all four counters are zero, the text is parsed again with commas turned into
                // dots as a second attempt; a true zero balance simply parses to zero again.
                if ((ptsSMS + ptsMail + ptsCFid + ptsCAni) == 0f)
                {
                    strReponse = strReponse.Replace(",", ".");
                    sValues = strReponse.Split(';');
                    if (sValues != null && sValues.Length == 4)
                    {
                        float.TryParse(sValues[0], out ptsSMS);
                        float.TryParse(sValues[1], out ptsMail);
                        float.TryParse(sValues[2], out ptsCFid);
                        float.TryParse(sValues[3], out ptsCAni);
                    }

                }

            }
            catch (Exception Err)
            {
                throw new Exception("WebUtilities.GetPointsForOneClient", Err);
            }
        }

        /// <summary>
        /// Returns the raw text of list_points.php without parsing it; network and HTTP errors are
        /// rethrown wrapped.
        /// </summary>
        public static string GetPointsForAllClient()
        {
            try
            {
                WebClient wc = new WebClient();
                string pageSource = "";
                pageSource = wc.DownloadString("http://" + IPServeurWeb + "/list_points.php");
                return pageSource;
            }
            catch (Exception Err)
            {
                throw new Exception("WebUtilities.GetPointsForAllClient", Err);
            }


        }

        /// <summary>
        /// Sends the four increments with a fixed pass field and returns the reply unchecked;
        /// HttpPost errors reach the caller with no extra wrapper.
        /// </summary>
        public static string AddPointsOneClient(string IdClient, int numSMS, int numMails, int numFid, int numAnni)
        {
            // Every segment starts with &, so the string follows id=... directly, giving for
            // example id=7&sms=2&mail=0&cfid=1&cani=0&pass=...
            string PostArray = "&sms=" + numSMS.ToString() +
                                      "&mail=" + numMails.ToString() +
                                      "&cfid=" + numFid.ToString() +
                                      "&cani=" + numAnni.ToString() +
                                      "&pass=YOUR_PASSWORD_HERE";
            string strReponse = HttpPost("http://" + IPServeurWeb + "/add_points.php", "id=" + Uri.EscapeDataString(IdClient) +
                                                                                         PostArray, false);
            return strReponse;
        }



        /// <summary>
        /// Returns true only if the reply contains ECOPROMO_OK; ToUpper makes the match
        /// case-insensitive.
        /// </summary>
        public static bool RemovePointsForOneClient(string IdClient, float ptsSMS, float ptsMail, float ptsCFid, float ptsCAni)
        {
            try
            {
                string strReponse = "";
                // ToString follows the current culture, so a comma separator is replaced: on a
                // French culture 2.5 gives "2,5", which is sent as "2.5".
                string s1 = "id=" + Uri.EscapeDataString(IdClient) + "&sms=" + ptsSMS.ToString().Replace(",", ".");
                string s2 = s1 + "&mail=" + ptsMail.ToString().Replace(",", ".");
                string s3 = s2 + "&cfid=" + ptsCFid.ToString().Replace(",", ".");
                string s4 = s3 + "&cani=" + ptsCAni.ToString().Replace(",", ".");
                string args = s4 + "&pass=YOUR_PASSWORD_HERE";
                strReponse = HttpPost("http://" + IPServeurWeb + "/rem_points.php", args, false);
                if (strReponse.ToUpper().Contains("ECOPROMO_OK") == true)
                {
                    return true;
                }
                return false;
            }
            catch (Exception Err)
            {
                throw new Exception("WebUtilities.InterrogerWoPoints", Err);
            }

        }

        /// <summary>
        /// Evaluated on every read, with at least two parameter reads from the database each time.
        /// </summary>
        public static string IPServeurWeb
        {
            get
            {
                try
                {
                    string ServeurActif = Settings.GetValueFromParamCommun("ServeurFtp1Actif");
                    // An empty value or "1" selects server one, and any other value selects server
                    // two.
                    _index_server = (ServeurActif == "" || ServeurActif == "1" ? WebServeur.Un : WebServeur.Deux);

                    string IPServeur = Settings.GetValueFromParamCommun("ServeurWeb1");
                    // On first use, when ServeurWeb1 is empty, both server entries are seeded with
                    // WebServerDistant.
                    if (IPServeur == "")
                    {
                        IPServeur = WebServerDistant;
                        Settings.SetValueToParamCommun("ServeurWeb1", WebServerDistant);
                        Settings.SetValueToParamCommun("ServeurWeb2", WebServerDistant);
                    }
                    if (_index_server == WebServeur.Deux)
                        return Settings.GetValueFromParamCommun("ServeurWeb2");
                    else
                        return Settings.GetValueFromParamCommun("ServeurWeb1");
                }
                catch
                {
                    // A failure in any database step returns a fixed address, so this property
                    // never throws.
                    return "203.0.113.1";
                }
            }
        }

        /// <summary>
        /// Builds only the escaped id argument, the same prefix the points methods build inline.
        /// </summary>
        private static string AddPointsArgs(string IdClient)
      {
        return "id=" + Uri.EscapeDataString(IdClient);
      }

      private static string GetPointsOneClientArgs(string IdClient)
      {
        return "id=" + Uri.EscapeDataString(IdClient);
      }

  }
}
