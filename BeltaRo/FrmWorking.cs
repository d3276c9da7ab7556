/*
 * Shows a small borderless, always-on-top window with a marquee bar and a message, run on its own
 * thread with its own message loop so it keeps updating while the caller's thread is busy.
 * Afficher starts that thread or, when the window exists, only changes the label; Cacher signals
 * the thread, waits for it to end and gives focus back to the form passed to the constructor.
 * Calling Cacher before any Afficher only refocuses that form, because the exception from the
 * missing event is swallowed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace BeltaRo
{
    public class FrmWorking
    {
        /// <summary>
        /// Set by Cacher; DoJob polls it to leave its loop.
        /// </summary>
        private ManualResetEvent threadStop;
        private Thread mThread;
        private Form _frmToFocus;

        /// <summary>
        /// Set by DoJob and read by Afficher to choose between updating the label and starting a
        /// new window.
        /// </summary>
        private Form mFrm = null;
        public FrmWorking(Form FrmToFocus)
        {
            _frmToFocus = FrmToFocus;
        }
        public void Afficher(string _msg)
        {
            try
            {
                if (mFrm != null)
                {
                    try
                    {
                        ((Label)mFrm.Controls["pnlContainer"].Controls["lbl"]).Text = _msg;
                        return;
                    }
                    catch
                    {
                        Cacher();
                        return;
                    }
                }
                this.threadStop = new ManualResetEvent(false);
                this.mThread = new Thread(new ParameterizedThreadStart(DoJob));
                // A foreground thread keeps the process alive until the window loop ends.
                this.mThread.IsBackground = false;
                this.mThread.Start(_msg);
                // Returns once the window is shown, so a second Afficher changes its text instead
                // of starting a second window.
                while ((mFrm == null || !mFrm.Visible) && this.mThread.IsAlive)
                    Thread.Sleep(10);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("FrmWorking.Afficher - Erreur " + e.Message);
            }
        }
        
        public void Cacher()
        {
            try
            {
                try
                {
                    threadStop.Set();
                    if (this.mThread != null)
                    {
                        try
                        {
                            // Waits until DoJob has disposed the window and cleared mFrm, so a
                            // following Afficher starts fresh.
                            this.mThread.Join();
                        }
                        catch { }
                    }
                }
                catch { }
            }
            finally
            {
                try
                {
                    _frmToFocus.Focus();
                }
                catch { }
            }

        }

        private void DoJob(object msg)
        {
            try
            {
                mFrm = new Form();
                InitializeComponent(mFrm, (string)msg);
                mFrm.TopMost = true;
                mFrm.ShowInTaskbar = false;
                mFrm.Show();
                mFrm.Refresh();
                // Pumps messages itself rather than calling Application.Run, checking the stop
                // signal on each pass; the loop also ends once the focus form is disposed.
                while (threadStop.WaitOne(0) == false)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (_frmToFocus != null && _frmToFocus.IsDisposed)
                    {
                        break;
                    }
                }
            }
            catch { }
            finally
            {
                try
                {
                    // Resetting mFrm lets the next Afficher start a new window instead of updating
                    // this closed one. Disposed, not closed: Mono refuses Close while a modal dialog
                    // (the client list, the record) is the active form.
                    mFrm.Dispose();
                    mFrm = null;
                }
                catch { }
                try
                {
                    _frmToFocus.Focus();
                }
                catch { }
            }
        }

        #region Code généré par le Concepteur Windows Form
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent(Form frm, string msg)
        {
            Panel pnlContainer = new Panel();
            frm.Controls.Add(pnlContainer);
            pnlContainer.BorderStyle = BorderStyle.FixedSingle;
            pnlContainer.Location = new Point(4, 3);
            pnlContainer.Name = "pnlContainer";
            pnlContainer.Size = new Size(300, 65);
            pnlContainer.TabIndex = 0;
            
            ProgressBar pb = new ProgressBar();
            pb.Location = new Point(7, 27);
            pb.Name = "pb";
            pb.Size = new Size(281, 22);
            pb.Style = ProgressBarStyle.Marquee;
            pb.TabIndex = 0;
            pnlContainer.Controls.Add(pb);
            
            Label lbl = new Label();
            lbl.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lbl.ForeColor = Color.Red;
            lbl.Location = new Point(11, 4);
            lbl.Name = "lbl";
            lbl.Size = new Size(276, 18);
            lbl.TabIndex = 1;
            lbl.Text =msg;
            pnlContainer.Controls.Add(lbl);

            frm.AutoScaleDimensions = new SizeF(6F, 13F);
            frm.AutoScaleMode = AutoScaleMode.Font;
            frm.BackColor = Color.White;
            frm.ClientSize = new Size(310, 70);
            frm.ControlBox = false;
            frm.Controls.Add(pnlContainer);
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Name = "FrmWorking";
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Text = "";
            pnlContainer.ResumeLayout(false);
            frm.ResumeLayout(false);
        }
        #endregion
    }
}
