/*
 * Exception for a relay-board TCP client that is missing or not connected. The read loop throws it
 * from its connection check and then handles it like any socket failure: it closes the client and
 * reconnects.
 */
using System;
using System.Runtime.Serialization;

namespace GpioBoard;

[Serializable]
public class PortNotOpenException : Exception
{
    public PortNotOpenException(string message)
    : base(message)
    {
    }

    public PortNotOpenException(string message, Exception innerException)
    : base(message, innerException)
    {
    }

    protected PortNotOpenException(SerializationInfo serializationInfo, StreamingContext streamingContext)
    : base(serializationInfo, streamingContext)
    {
    }
}
