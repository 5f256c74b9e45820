/*
 * Trace listener that sends trace text as UTF-8 bytes over an outbound named pipe on the local
 * machine.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.Text;

namespace Core;

public class ApplicationPipeTraceListener : TraceListener
{
    private NamedPipeClientStream pipeClient;

    public ApplicationPipeTraceListener(string pipeName)
    {
        pipeClient = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
        // The connection attempt is not awaited. Writes made before it completes are silently
        // dropped.
        pipeClient.ConnectAsync();
    }

    public override void Write(string message)
    {
        if (pipeClient.IsConnected)
        {
            byte[] messageBytes = Encoding.UTF8.GetBytes(message);
            pipeClient.Write(messageBytes, 0, messageBytes.Length);
            // Flushed on every write so each message is sent at once.
            pipeClient.Flush();
        }
    }

    public override void WriteLine(string message)
    {
        Write(message + Environment.NewLine);
    }
}
