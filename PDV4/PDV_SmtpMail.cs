/*
 * Builds and sends one email through a single SmtpClient and a single MailMessage held in
 * properties. Callers first call PDV_InitSMTPClient and PDV_IniMessage, then the setters; a setter
 * called before its object exists returns without effect. PDV_Send reports the outcome as a string
 * instead of throwing: empty on success and a bracketed marker otherwise.
 */
using System;
using System.Net.Mail;
using System.Windows;
using System.Net;

namespace PDV4
{
    class PDV_SmtpMail : PDV_NonVisual
    {
        public PDV_SmtpMail()
            : base()
        {
        }
        
        public MailMessage P_MailMessage { get; set; }
        public SmtpClient P_SmtpClient { get; set; }

        public void PDV_InitSMTPClient(string host, int port)
        {
            P_SmtpClient = new SmtpClient(host, port);
        }

        public void PDV_IniMessage()
        {
            // Disposes the previous message, along with its attachments, so each call starts a
            // fresh message with no recipients carried over.
            if (P_MailMessage != null) P_MailMessage.Dispose();
            P_MailMessage = new MailMessage();
        }

        public void PDV_SetFrom(string address)
        {
            if (P_MailMessage == null) return;
            // An address that MailAddress cannot parse throws FormatException here, before
            // anything is sent.
            P_MailMessage.From = new MailAddress(address);
        }

        public void PDV_SetFrom(string address, string displayname)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.From = new MailAddress(address, displayname);
        }

        public void PDV_AddTo(string address)
        {
            if (P_MailMessage == null) return;
            // Recipients build up across calls until PDV_IniMessage replaces the message.
            P_MailMessage.To.Add(address);
        }

        public void PDV_AddCC(string address)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.CC.Add(address);
        }

        public void PDV_AddBcc(string address)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.Bcc.Add(address);
        }

        public void PDV_SetSubject(string subject)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.Subject = subject;
        }

        public void PDV_SetBody(string body)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.Body = body;
        }

        public void PDV_AddAttachment(string path)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.Attachments.Add(new Attachment(path));
        }

        public void PDV_SetPriority(string priority)
        {
            if (P_MailMessage == null) return;

            // Matching ignores case, so "High" selects MailPriority.High; an unknown value only
            // shows a message box and leaves the current priority unchanged.
            switch (priority.ToLower())
            {
                case "low":
                    P_MailMessage.Priority = MailPriority.Low;
                    break;
                case "normal":
                    P_MailMessage.Priority = MailPriority.Normal;
                    break;
                case "high":
                    P_MailMessage.Priority = MailPriority.High;
                    break;
                default:
                    MessageBox.Show(priority.ToLower() + " is not a valid priority. Accepted values ares : low, normal, high");
                    break;
            }
        }

        public void PDV_SetDeliveryNotificationOptions(string[] options)
        {
            if (P_MailMessage == null) return;

            // Starts from None and ORs in each recognised option, so ["Delay", "onfailure"] gives
            // Delay | OnFailure and an empty array gives None; unknown entries are reported and
            // skipped.
            var choise = DeliveryNotificationOptions.None;

            for(int i=0;i<options.Length;i++)
            {
                switch (options[i].ToLower())
                { 
                    case "delay":
                        choise |= DeliveryNotificationOptions.Delay;
                        break;
                    case "never":
                        choise |= DeliveryNotificationOptions.Never;
                        break;
                    case "onsuccess":
                        choise |= DeliveryNotificationOptions.OnSuccess;
                        break;
                    case "onfailure":
                        choise |= DeliveryNotificationOptions.OnFailure;
                        break;
                    default:
                        MessageBox.Show(options[i].ToLower()+" is not a valid delivery option. Accepted values ares : delay, never, onsuccess, onfailure");
                        break;
                }
            }

            // Assigned once after the loop, so it replaces any earlier setting instead of adding
            // to it.
            P_MailMessage.DeliveryNotificationOptions = choise;
        }

        public void PDV_AddReplyTo(string address)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.ReplyToList.Add(new MailAddress(address));
        }

        public void PDV_AddReplyTo(string address, string displayname)
        {
            if (P_MailMessage == null) return;
            P_MailMessage.ReplyToList.Add(new MailAddress(address, displayname));
        }

        public void PDV_SetCredentials(string address, string password)
        {
            // Credentials and SSL belong to the client, so they need PDV_InitSMTPClient first, and
            // a later PDV_InitSMTPClient drops them along with the old client.
            if (P_SmtpClient == null) return;
            P_SmtpClient.Credentials = new NetworkCredential(address, password);
        }

        public void PDV_EnableSSL(bool enable)
        {
            if (P_SmtpClient == null) return;
            P_SmtpClient.EnableSsl = enable;
        }

        /// <summary>
        /// Returns "&lt;message null&gt;" or "&lt;smtp null&gt;" when setup is missing, "" after a
        /// successful send, and "&lt;error:...&gt;" holding the exception message when sending
        /// fails.
        /// </summary>
        public string PDV_Send()
        {
            if (P_MailMessage == null) return "<message null>";
            if (P_SmtpClient == null) return "<smtp null>";

            try
            {
                P_SmtpClient.Send(P_MailMessage);
                return "";
            }
            catch (Exception e)
            {
                return String.Format("<error:{0}>", e.Message);
            }
        }
    }
}
