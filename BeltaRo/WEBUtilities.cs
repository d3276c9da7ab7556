using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Globalization;
using Microsoft.Win32.TaskScheduler;

namespace BeltaRo
{
    public class WEBUtilities
    {
        public const String WebServerLocal = "127.0.0.1";
        /// <summary>
        /// Default host that IPServeurWeb writes into both ServeurWeb1 and ServeurWeb2 when
        /// ServeurWeb1 is empty.
        /// </summary>
        public const String WebServerDistant = "points-server.example";

        /// <summary>
        /// Declarer la fonction liée à l'API
        /// </summary>
        [System.Runtime.InteropServices.DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int Description, int ReservedValue);
        
        /// <summary>
        /// Returns only the boolean from InternetGetConnectedState; the connection flags it places
        /// in intDescription are discarded.
        /// </summary>
        public static bool CheckNet()
        {
            int intDescription;

            // Return True if connection exist.
            return InternetGetConnectedState(out intDescription, 0);
        }

        /// <summary>
        /// Gestion du ping
        /// </summary>
        public static PingReturn Ping(String uri, bool CheckAccessInternet = false)
        {
            // Both flags start false, so when an exception is caught the caller still gets a
            // result rather than an error.
            PingReturn toReturn = new PingReturn();
            try
            {
                // The internet state is queried only on request; otherwise the flag stays false,
                // so false here does not mean the machine is offline.
                toReturn.ConnectedToInternet = (CheckAccessInternet) ? CheckNet() : false;
                System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
             
                // Create a buffer of 32 bytes of data to be transmitted.
                string data = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";
                // ASCII encoding of the 32 characters gives a 32-byte echo payload.
                byte[] buffer = System.Text.Encoding.ASCII.GetBytes(data);

                // Wait 20 seconds for a reply.
                int timeout = 20000;
                 
                //on envoi un ping sur l'adresse internet
                System.Net.NetworkInformation.PingReply reply = pingSender.Send(uri, timeout, buffer, options);



                // Only IPStatus.Success counts as reachable; a timeout or any other reply status
                // yields false without an exception.
                toReturn.ConnectedToWeaponOffice = (reply.Status == System.Net.NetworkInformation.IPStatus.Success);
                return toReturn;
            }
            catch (Exception ex)
            {
                // Send throws rather than returning a status for some inputs, for example a host
                // that cannot be resolved; such errors land here, and ConnectedToInternet may
                // already have been filled in.
                _error.WriteError("Ping", ex, false);
                return toReturn;
            }
        }
        /// <summary>
        /// Static logger shared by every method of the class; it writes errors only, under the
        /// "ErrorsWebUtilities" name.
        /// </summary>
        private static Error _error = new Error("ErrorsWebUtilities", TypeWritingLogAndError.WriteErrorOnly);

        /// <summary>
        /// Two independent flags. ConnectedToWeaponOffice reports only whether the ping to the
        /// given uri succeeded, whatever host that is.
        /// </summary>
        public class PingReturn
        {
            public Boolean ConnectedToInternet = false;
            public Boolean ConnectedToWeaponOffice = false;
        }

        /// <summary>
        /// boucle infinie sur le WaitForPing
        /// </summary>
        public static void WaitForPing()
        {


            // Returns only once a ping succeeds. Each attempt can take up to the 20 s ping timeout
            // plus the 1 s sleep, and IPServeurWeb is read again on every pass, so switching the
            // active server in the parameters takes effect during the wait.
            while (!WEBUtilities.Ping(WEBUtilities.IPServeurWeb, false).ConnectedToWeaponOffice)
            {
                mySession.Common.Sleep(1000);
            }
        }
        /// <summary>
        /// Works in two phases. A failure while writing the body is kept in exFail and rethrown
        /// only after the request stream is closed. A failure while reading the response is logged
        /// and rethrown at once. Both wrap the original exception as the inner exception.
        /// </summary>
        public static string HttpPost(string uri, string parameters, bool useProxy = false)
        {
            // Placeholder only; it is thrown only after the send phase has replaced it and set
            // bExFail.
            Exception exFail = new Exception();
            WebRequest webRequest = WebRequest.Create(uri);
            if (useProxy)
            {
                // The proxy address comes from the shared "proxy" parameter; the true argument
                // makes local addresses bypass the proxy.
                String proxyServeur = mySession.ParamsCommuns.GetValueFromParamCommun("proxy", "");
                webRequest.Proxy = new WebProxy(proxyServeur, true);
            }
            
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";
            // 120 s timeout, twice the one used by HttpGet.
            webRequest.Timeout = 120000;
            // Callers pass an already formatted "key=value&..." string. ASCII encoding turns any
            // non-ASCII character into '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(parameters);
            Stream os = null;
            bool bExFail = false;
            try
            { // send the Post
                // ContentLength has to be set before GetRequestStream and must equal the byte
                // count that is written.
                webRequest.ContentLength = bytes.Length;   //Count bytes to send
                os = webRequest.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);         //Send it
            }
            catch (Exception ex)
            {
                exFail = ex;
                bExFail = true;
            }
            finally
            {
                // Closing the request stream completes the body before GetResponse is called;
                // doing it in finally also releases the stream when Write throws.
                if (os != null)
                    os.Close();
            }

            if (!bExFail)
            {
                try
                {
                    // get the response
                    WebResponse webResponse = webRequest.GetResponse();
                    // The null case is returned as null to the caller instead of being read.
                    if (webResponse == null)
                    {
                        return null;
                    }
                    //on recup le flux et on le mets dans un streamreader
                    StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                    //on retourne le resultat
                    return sr.ReadToEnd().Trim();
                }
                catch (Exception ex)
                {
                    _error.WriteError("HttpPost ex", ex, false);
                    throw new Exception("WEBUtilities.HttPost", ex);
                }
            }
            else
            {
                _error.WriteError("HttPost exFail", exFail, false);
                throw new Exception("WEBUtilities.HttPost", exFail);
            }
        }

        public static string HttpGet(string uri, string parameters, bool useProxy = false)
        {
            Exception exFail = new Exception();
            // The parameters are appended after "?" exactly as given, with no encoding, so the
            // caller supplies a ready query string.
            WebRequest webRequest = WebRequest.Create(uri + "?" + parameters);
            if (useProxy)
            {
                String proxyServeur = mySession.ParamsCommuns.GetValueFromParamCommun("proxy", "");
                webRequest.Proxy = new WebProxy(proxyServeur, true);
            }
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "GET";
            // 60 s timeout for the whole request.
            webRequest.Timeout = 60000;

            try
            {
                // get the response
                WebResponse webResponse = webRequest.GetResponse();
                if (webResponse == null)
                {
                    return null;
                }
                //on recup le flux et on le mets dans un streamreader
                StreamReader sr = new StreamReader(webResponse.GetResponseStream());
                //on retourne le resultat
                return sr.ReadToEnd().Trim();
            }
            catch (Exception ex)
            {
                _error.WriteError("HttpGet", ex, false);
                throw new Exception("WEBUtilities.HttpGet", ex);
            }
        }

        /// <summary>
        /// On every path that does not throw, the method returns true. The ref values change only
        /// when the reply parses. Example with id "12": the reply "12;1.5;2;0;3" is cut to
        /// "1.5;2;0;3". In a culture using ',' it becomes "1,5;2;0;3" and splits into 1.5, 2, 0 and
        /// 3.
        /// </summary>
        public static Boolean GetPointsForOneClient(string IdClient, ref float ptsSMS, ref float ptsMail, ref float ptsCFid, ref float ptsCAni)
        {
            try
            {
                string Result = "";

                // "-1" stands for no client; the caller's point values are left untouched.
                if (IdClient == "-1") return true;
                Result = HttpPost("http://" + IPServeurWeb + "/get_points.php", "id=" + IdClient.ToString(), false);

                //resultat=$Id;$val;
                //$SMSPoints.";".$MailPoints.";".$FidPoints.";".$AniPoints 

                if (!Result.StartsWith(IdClient + ";")) return true;



                // Drops the "id;" prefix the server echoes back, keeping only the four values.
                Result = Result.Substring(IdClient.Length + 1);
                // The server sends '.' decimals; they are converted to the current culture's
                // separator so that float.TryParse, which uses the current culture, accepts them.
                Result = Result.Replace(".", NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);
                String[] RC = Result.Split(";".ToCharArray());


                if (RC != null && RC.Length >= 4)
                {
                    // Once this branch runs, each of the four outputs is overwritten, and TryParse
                    // sets a value to 0 when its field does not parse.
                    float.TryParse(RC[0], out ptsSMS);
                    float.TryParse(RC[1], out ptsMail);
                    float.TryParse(RC[2], out ptsCFid);
                    float.TryParse(RC[3], out ptsCAni);
                }

                // When all four add up to zero, the values are parsed again after every comma is
                // turned into a dot. A genuine all-zero reply simply parses to zeros again.
                if (ptsSMS + ptsMail + ptsCFid + ptsCAni == 0)
                {
                    Result = Result.Replace(",", ".");
                    RC = Result.Split(";".ToCharArray());

                    // This second pass needs exactly four fields, while the first pass accepts
                    // four or more.
                    if (RC != null && RC.Length == 4)
                    {
                        float.TryParse(RC[0], out ptsSMS);
                        float.TryParse(RC[1], out ptsMail);
                        float.TryParse(RC[2], out ptsCFid);
                        float.TryParse(RC[3], out ptsCAni);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                // No logging here; a failure inside HttpPost has already been logged there before
                // reaching this wrapper.
                throw new Exception("WebUtilities.GetPointsForOneClient", ex);
            }
        }












        /// <summary>
        /// Sends a plain GET through WebClient and returns the raw body as is, without trimming or
        /// parsing; any failure is wrapped with the method name.
        /// </summary>
        public static String GetPointsForAllClient()
        {
            try
            {

                //on recup la reponse sour forme de string

                System.Net.WebClient client = new System.Net.WebClient();
                string htmlCode = "";
                htmlCode = client.DownloadString("http://" + IPServeurWeb + "/list_points.php");
                return htmlCode;
            }
            catch (Exception ex)
            {
                throw new Exception("WebUtilities.GetPointsForAllClient", ex);
            }
        }


        /// <summary>
        /// There is no try here, so exceptions from HttpPost reach the caller still wrapped as
        /// "WEBUtilities.HttPost". The method returns the server reply as is.
        /// </summary>
        public static string AddPointsOneClient(string IdClient, Int32 numSMS, Int32 numMails, Int32 numFid, Int32 numAnni)
        {
            // The string begins with "&" because the next line prefixes it with "id=" plus the
            // client id.
            string parameters = "&sms=" + numSMS.ToString() + "&mail=" + numMails.ToString() + "&cfid=" + numFid.ToString() + "&cani=" + numAnni.ToString() + "&pass=YOUR_POINTS_PASSWORD";
            string Result = HttpPost("http://" + IPServeurWeb + "/add_points.php", "id=" + IdClient + parameters, false);
            return Result;
        }

        /// <summary>
        /// Envoi des points à décompter sur le serveur WEB
        /// </summary>
        public static Boolean RemovePointsForOneClient(string IdClient, float ptsSMS, float ptsMail, float ptsCFid, float ptsCAni)
        {
            // The float values are written in the current culture and then have commas replaced by
            // dots, so 2.5 rendered as "2,5" in a French culture is sent as "2.5".
            try
            {
                String Result = "";

                //on recupere la réponse du serveur
                string parameters = "id=" + IdClient.ToString() + "&sms=" + ptsSMS.ToString().Replace(",", ".")
                    + "&mail=" + ptsMail.ToString().Replace(",", ".")
                    + "&cfid=" + ptsCFid.ToString().Replace(",", ".")
                    + "&cani=" + ptsCAni.ToString().Replace(",", ".") + "&pass=YOUR_POINTS_PASSWORD";


                Result = HttpPost("http://" + IPServeurWeb + "/rem_points.php", parameters, false);

                // The reply is upper-cased first, so the match ignores case. Any other reply,
                // including an empty one, gives false.
                if (Result.ToUpper().Contains("BRAVIBEX_OK"))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("WebUtilities.InterrogerWoPoints", ex);
            }
        }

        public static String RemovePointsForEtablissement(string IdClient)
        {
            try
            {

                // Posts only the id to rem_etab.php and returns the trimmed reply unchanged.
                string Result = HttpPost("http://" + IPServeurWeb + "/rem_etab.php", "id=" + IdClient, false);
                return Result;
            }
            catch (Exception ex)
            {
                throw new Exception("WebUtilities.RemovePointsForEtablissement", ex);
            }
        }



     
    /// <summary>
    /// Récupérer l'adresse web selon les paramères de la base de données
    /// </summary>
    public static String IPServeurWeb
        {
            get
            {
                // Reads "ServeurFtp1Actif": an empty value or "1" selects server one, and any
                // other value selects server two. The choice is stored in _index_server on every
                // read. The host returned is read again from ServeurWeb1 or ServeurWeb2, so server
                // two yields whatever ServeurWeb2 holds, which can be empty when only ServeurWeb1
                // was set.
                try
                {
                   String index_action = mySession.ParamsCommuns.GetValueFromParamCommun("ServeurFtp1Actif", "");
                    if (index_action == "" || index_action == "1")
                        _index_server = WebServeur.Un;
                    else
                        _index_server = WebServeur.Deux;

                    String u = mySession.ParamsCommuns.GetValueFromParamCommun("ServeurWeb1", "");
                    if (u == "")
                    {
                        
                        u= WebServerDistant;
                        // The defaults are written back to the shared parameters, so later reads
                        // find them; both slots receive the same host.
                        mySession.ParamsCommuns.SetValueToParamCommun("ServeurWeb1", WebServerDistant); 
                        mySession.ParamsCommuns.SetValueToParamCommun("ServeurWeb2", WebServerDistant); 

                    }

                    if (_index_server == WebServeur.Deux)
                        return mySession.ParamsCommuns.GetValueFromParamCommun("ServeurWeb2", "");
                    else
                        return mySession.ParamsCommuns.GetValueFromParamCommun("ServeurWeb1", "");
                }
                catch
                {
                    // Any exception while reading or writing the parameters returns this fixed
                    // literal instead of propagating.
                    return "100.0.0.1";
                }
                

            }
        }

        /// <summary>
        /// Overwritten on every read of IPServeurWeb; this initial value matters only before the
        /// first read.
        /// </summary>
        private static WebServeur _index_server = WebServeur.Un;

        public enum WebServeur { Un, Deux };




        #region Fonctions d'interrogation sur le serveur WEB pour les points

        private static String AddPointsArgs(string IdClient)
        {
            return "id=" + IdClient;
        }

        private static String GetPointsOneClientArgs(string IdClient)
        {
            return "id=" + IdClient;
        }



        #endregion


    }
}
