using System;
using BeltaRo;
using LibSynchonize;
using Tools;
using System.Windows.Forms;
using AppDataSettings;
using System.IO;

namespace LibSynchonize
{
    public enum ThreadSynchro
    {
        Synchronize,
        Backup,
        AutoMaj,
        MajFidelAge
    }    
    public class SynchronizeWo 
    {
        public bool IsActive;
        int _idEtab;

        int _rowcount;
        int _currentRecord;

        WoMdo _wo;
        TextWriter _fp;

        DateTime _ptime;
        TimeSpan _tc;


        /// <summary>
        /// A forced run synchronizes from one day before now; a timed run passes the Synchronize
        /// batch code.
        /// </summary>
        public void DoJobSync(mThread thread)
        {
            IsActive = true;
            if (thread.ForceRun == true)
            {
                DateTime _dtsynchro = DateTime.Now.AddDays(-1);
                Business.DoSynchronizeWO(0, _dtsynchro);
            }
            else
            {
                Business.DoSynchronizeWO(batchcode: (long)ThreadSynchro.Synchronize);                
            }
            // Clearing thread.IsActive releases the wait loop in mThread.Stop.
            thread.IsActive = false;
            IsActive = false;
        }
    }
}
