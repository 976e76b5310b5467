/*
 * Exception for an unavailable service that passes a fixed error code and Japanese message to
 * TccomException.
 */
using RenratiaClient.Common;

namespace Mivofen.Mini
{
    /// <summary>
    /// サービスが利用できないときに発生する。
    /// </summary>
    public class BelmeNiaServiceNotAvailableException : TccomException
    {
        public BelmeNiaServiceNotAvailableException()
            : base("ECMDK_SERVICE_NOT_AVAILABLE", "このサービスは現在利用できません。")
        {
        }
    }
}
