// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
namespace RenratiaClient.Club.InfoPublisher.Com
{
    /// <summary>
    /// Update publisher. The stand-in publishes no update.
    /// </summary>
    public class TccapIpComInfoPublisher
    {
        /// <summary>
        /// Where to get a newer version of the module; always empty (no update).
        /// </summary>
        public void GetVersionTopic(string moduleName, string fileVersion, out string updateLocation)
        {
            updateLocation = string.Empty;
        }
    }
}
