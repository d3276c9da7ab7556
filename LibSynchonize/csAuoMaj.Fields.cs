/*
 * Gives the csAuoMaj job class an IsActive flag that starts false.
 */
using LibSynchonize;
using System.Windows.Forms;
using BeltaRo;

namespace LibSynchonize
{
    public partial class csAuoMaj 
    {
        public bool IsActive = false;
    }
}
