/*
 * Lists the four job kinds that mThread creates and dispatches on, and holds the state fields of
 * the SynchronizeWo job class.
 */
using System;
using BeltaRo;
using LibSynchonize;
using System.Windows.Forms;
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
    public partial class SynchronizeWo 
    {
        public bool IsActive;
        int _idEtab;

        int _rowcount;
        int _currentRecord;

        TextWriter _fp;

        DateTime _ptime;
        TimeSpan _tc;
    }
}
