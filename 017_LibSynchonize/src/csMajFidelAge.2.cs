using LibSynchonize;
using System.Windows.Forms;
using BeltaRo;

namespace LibSynchonize
{
    public class csMajFidelAge 
    {
        public bool IsActive = false;

        /// <summary>
        /// Only toggles the flags; clearing thread.IsActive releases mThread.Stop.
        /// </summary>
        public void DoJobSync(mThread thread)
        {
            IsActive = true;
            thread.IsActive = false;
            IsActive = false;
        }
    }
}
