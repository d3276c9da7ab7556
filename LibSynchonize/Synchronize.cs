/*
 * Runs background jobs on periodic thread-pool timers. Each mThread owns one
 * System.Threading.Timer and one job object chosen by its ThreadSynchro kind. Every timer tick
 * calls Start, which passes the mThread itself to that job's DoJobSync. Run asks for an immediate
 * extra pass with ForceRun set, and Stop waits on IsActive before disabling the timer. Synchronize
 * keeps the list of mThreads, and StopThreads stops them in a fixed index order behind a wait
 * window.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using BeltaRo;

namespace LibSynchonize
{
    public class mThread
    {
        public bool IsActive;
        public bool ForceRun;
        ThreadSynchro ThreadType;
        System.Threading.Timer _timer;
        public string Name;
        public string Legend;
        int Interval;
        SynchronizeWo _sync_wo;
        csBackup _sync_backup;
        csAuoMaj _sync_automaj;
        csMajFidelAge _sync_majfidelage;

        /// <summary>
        /// Only the job object matching thSynchro is created, and the other three stay null. Start
        /// switches on the same ThreadType, so it only calls the one that was created.
        /// </summary>
        public mThread(ThreadSynchro thSynchro, string myName, string myLegend, int myInterval)
        {
            Name = myName;
            Legend = myLegend;
            Interval = myInterval;
            ThreadType = thSynchro;
            switch (ThreadType)
            {
                case ThreadSynchro.Synchronize:
                    _sync_wo = new SynchronizeWo();
                    break;
                case ThreadSynchro.Backup:
                    _sync_backup = new csBackup();
                    break;
                case ThreadSynchro.AutoMaj:
                    _sync_automaj = new csAuoMaj();
                    break;
                case ThreadSynchro.MajFidelAge:
                    _sync_majfidelage = new csMajFidelAge();
                    break;
                default:
                    break;
            }
            // Created before the timer because it is passed as the timer's state, and the first
            // callback can fire at once.
            autoEvent = new AutoResetEvent(false);
            // Due time 0 runs the first pass immediately on a pool thread, then repeats it every
            // Interval milliseconds.
            _timer = new System.Threading.Timer(Start, autoEvent, 0, Interval);
        }
        public void Run()
        {
            // Run disposes the current timer and creates a new one with due time 0;
            // ForceRun is read by the job during that run.
            ForceRun = true;
            _timer.Dispose();
            _timer = new System.Threading.Timer(Start, autoEvent, 0, Interval);
        }
      
        AutoResetEvent autoEvent;

        public void Start(Object stateInfo)
        {
            // A control a job makes (Treat_MESSAGE_TOWO's RichTextBox) installs WinForms' context on this pool thread, and
            // Mono's pool keeps it for later work: HttpWebRequest's awaits there would post to a loop that never runs them.
            SynchronizationContext context = SynchronizationContext.Current;
            AutoResetEvent autoEvent = null;
            if (stateInfo != null)
                autoEvent = (AutoResetEvent)stateInfo;

            switch (ThreadType)
            {
                case ThreadSynchro.Synchronize:
                    _sync_wo.DoJobSync(this);
                    break;
                case ThreadSynchro.Backup:
                    _sync_backup.DoJobSync(this);
                    break;
                case ThreadSynchro.AutoMaj:
                    _sync_automaj.DoJobSync(this);
                    break;
                case ThreadSynchro.MajFidelAge:
                    _sync_majfidelage.DoJobSync(this);
                    break;
                default:
                    break;
            }
            // Cleared after the job returns, so a Run request applies to one pass only.
            ForceRun = false;
            SynchronizationContext.SetSynchronizationContext(context);
        }

        public void Stop( bool StartAndStop = false)
        {
            DateTime _ptime = DateTime.Now;
            // Busy-waits while IsActive is true and gives up after about two minutes.
            // TimeSpan.Minutes must exceed 1, so at 1:59 elapsed it keeps spinning and at 2:00 it
            // breaks.
            while (IsActive)
            {
                TimeSpan t = DateTime.Now.Subtract(_ptime);
                if (t.Minutes > 1)
                    break;
            }            
            // Infinite due time and period stop further ticks; a callback that is already running
            // is not interrupted.
            _timer.Change(-1, -1);
            if (StartAndStop == false)
                return;
            // With StartAndStop, the job runs once more on the calling thread, and the timer is
            // disabled again afterwards.
            Start(null);
            _timer.Change(-1, -1);
        }

    }

    public class Synchronize
    {
        public List<mThread> Threads = new List<mThread>();

        public int IdEtab;

        public void AddSynchronizeThread(ThreadSynchro thSynchro, string myName, string myLegend, int Interval)
        {
            mThread _thread = new mThread(thSynchro, myName, myLegend, Interval);
            Threads.Add(_thread);
        }


        public void StopThreads(bool ShowWindowState)
        {
            LibSynchronize.frmWait _wait = new LibSynchronize.frmWait();
            try
            {
                // The order is fixed: index 0 gets a final synchronous run, then 1, 3 and 2 are
                // stopped. With fewer than four threads an index throws out of range, the empty
                // catch swallows it, and the window is still closed.
                _wait.txtTask = Threads[0].Legend;
                _wait.Show();
                _wait.Refresh();
                Threads[0].Stop(true);
                _wait.txtTask = Threads[1].Legend;
                _wait.Refresh();
                Threads[1].Stop();
                _wait.txtTask = Threads[3].Legend;
                _wait.Refresh();
                Threads[3].Stop();
                _wait.txtTask = Threads[2].Legend;
                _wait.Refresh();
                Threads[2].Stop();

            }
            catch
            {

            }
            _wait.Close();
        }
    }
}
