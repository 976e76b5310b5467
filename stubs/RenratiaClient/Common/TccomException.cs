// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;

namespace RenratiaClient.Common
{
    /// <summary>
    /// Error of the client library, told apart by its code.
    /// </summary>
    public class TccomException : Exception
    {
        public TccomException(string errorCode, string message) : base(message)
        {
            this.ErrorCode = errorCode;
        }

        public string ErrorCode { get; private set; }
    }
}
