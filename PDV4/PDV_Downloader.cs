/*
 * Downloads one file at a time through a WebClient and reports progress on a fixed timer rather
 * than on every progress event. The WebClient progress handler only stores the latest figures in
 * the public fields. A DispatcherTimer started with each download sends those figures as tagged
 * text through the inherited notify call. Completion stops the timer and sends a final message
 * with the cancelled flag, the error text and the user state.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace PDV4
{
    class PDV_Downloader : PDV_NonVisual
    {
        /// <summary>
        /// Latest progress figures: written by the progress handler, read on each timer tick, and
        /// reset to zero or empty when a download starts.
        /// </summary>
        public int P_ProgressPercentage;
        public long P_BytesReceived;
        public long P_TotalBytesToReceive;
        public string P_UserState;

        public PDV_Downloader()
        {
            P_ProgressTimer = new System.Windows.Threading.DispatcherTimer();
            P_ProgressTimer.Tick += new System.EventHandler(P_ProgressTimer_Tick);
            P_WebClient = new WebClient();
            P_WebClient.DownloadFileCompleted += new AsyncCompletedEventHandler(P_WebClient_DownloadFileCompleted);
            P_WebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(P_WebClient_DownloadProgressChanged);
            P_ProgressPercentage = 0;
        }

        ~PDV_Downloader()
        {

        }

        public WebClient P_WebClient { get; set; }
        public System.Windows.Threading.DispatcherTimer P_ProgressTimer { get; set; }

        /// <summary>
        /// After trimming, an empty address installs a WebProxy with no address. Otherwise the
        /// given host and port are used with default credentials. Any exception, such as a
        /// malformed address, is shown in a message box instead of being thrown.
        /// </summary>
        public void PDV_SetProxy(string address, int port)
        {
            try
            {
                address = address.Trim();
                if (address == "")
                {
                    P_WebClient.Proxy = new WebProxy();
                    return;
                }
                WebProxy proxy = new WebProxy(address, port);
                proxy.UseDefaultCredentials = true;
                P_WebClient.Proxy = proxy;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        public void PDV_DownloadFileAsync(string url, string fileName, int interval)
        {
            // A call made while a download is running is ignored, so the fields and the timer
            // interval stay unchanged.
            if (P_WebClient.IsBusy)
            {
                return;
            }
            // The interval is in milliseconds: 500 sends two progress messages per second, however
            // often progress events arrive.
            P_ProgressTimer.Interval = TimeSpan.FromMilliseconds(interval);
            P_ProgressPercentage = 0;
            P_BytesReceived = 0;
            P_TotalBytesToReceive = 0;
            P_UserState = "";
            P_ProgressTimer.Start();
            P_WebClient.DownloadFileAsync(new Uri(url), fileName);
        }

        public void PDV_CancelAsync()
        {
            P_WebClient.CancelAsync();
        }

        private void P_WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Stopping the timer here means no progress message follows the completion message.
            P_ProgressTimer.Stop();
            PowerbuilderNotify(String.Format("<Event>DownloadFileCompleted</Event><Cancelled>{0}</Cancelled><Error>{1}</Error><UserState>{2}</UserState>", e.Cancelled.ToString(), e.Error == null ? "" : e.Error.Message, e.UserState == null ? "" : e.UserState.ToString()));
        }

        private void P_WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            P_ProgressPercentage = e.ProgressPercentage;
            P_BytesReceived = e.BytesReceived;
            P_TotalBytesToReceive = e.TotalBytesToReceive;
            P_UserState = e.UserState == null ? "" : e.UserState.ToString();
        }

        private void P_ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Sends the last stored figures, so ticks between progress events repeat the same
            // values.
            PowerbuilderNotify(String.Format("<Event>DownloadProgressChanged</Event><BytesReceived>{0}</BytesReceived><ProgressPercentage>{1}</ProgressPercentage><TotalBytesToReceive>{2}</TotalBytesToReceive><UserState>{3}</UserState>", P_BytesReceived, P_ProgressPercentage, P_TotalBytesToReceive, P_UserState));
        }
    }
}
