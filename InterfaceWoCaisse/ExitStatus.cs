/*
 * Pairs an exit status with an optional error message.
 */
namespace InterfaceWoCaisse
{
    public class ExitApplicationEventArgs
    {
        /// <summary>
        /// Stays Unknown until set.
        /// </summary>
        public ExitStatus Status = ExitStatus.Unknown;
        public string ErrorMessage = null;

    }

    public enum ExitStatus
    {
        Closed = 0,
        Error = 1,
        Unknown = 2
    }
}
