/*
 * Gives the csMajFidelAge job class an IsActive flag that starts false.
 */
using LibSynchonize;
using System.Windows.Forms;
using BeltaRo;

namespace LibSynchonize
{
    public partial class csMajFidelAge 
    {
        public bool IsActive = false;
    }
}
