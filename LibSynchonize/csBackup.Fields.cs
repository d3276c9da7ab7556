/*
 * Gives the csBackup job class an IsActive flag that starts false.
 */
using LibSynchonize;
using System.Windows.Forms;
using BeltaRo;

namespace LibSynchonize
{
    public partial class csBackup 
    {
        public bool IsActive = false;
    }
}
