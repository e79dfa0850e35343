/*
 * Streams log messages from a "live-logger" connection to observers. Each incoming socket message
 * is parsed as JSON into a LogMessage and pushed through the Observable that Subscribe hands
 * observers to. UpdateLogLevel sends a text command over the same socket, so Connect must have run
 * first. Cleanup disposes the Observable, disconnects, then defers to the base class.
 */
using System;
using WebSocketSharp;

using IS.Foundation;
using IS.Gantt.Controller;
using IS.Gantt.CommandApi;


namespace IS.Gantt.PppClient
{
    public class PppLogClient : PppClientBase, IObservable<LogMessage>
    {
        public Observable<LogMessage> Observable { get; private set; }
        public LogLevels LogLevel { get; private set; }

        public IDisposable Subscribe(IObserver<LogMessage> observer)
        {
            return Observable.Subscribe(observer);
        }

        public void UpdateLogLevel(LogLevels nextLevel)
        {
            // The level goes out as the enum member's name, and the null callback means the send's
            // outcome is not reported back.
            Socket.SendAsync("set loglevel " + nextLevel.ToString(), null);
        }

        public PppLogClient(ClientInfo clientInfo)
            : base(clientInfo, null)
        {
            Observable  = new Observable<LogMessage>();
        }

        public bool Connect()
        {
            // Uses the settings copied in by the owner (the main client's, with its password).
            return Connect("live-logger");
        }

        protected override void Socket_OnMessage(object sender, MessageEventArgs e)
        {
            try
            {
                // A frame that fails to parse is logged and dropped instead of escaping the
                // socket's message handler.
                Observable.InvokeSendMessage(LogMessage.FromJson(e.Data));
            }
            catch (Exception ex)
            {
                Logging.LogError(ex, "Inline");
            }
        }


        protected override void CleanupManagedResources()
        {
            if (Observable != null) Observable.Dispose();
            if (IsConnected) Disconnect();
            base.CleanupManagedResources();
        }

        protected override void CleanupUnmanagedResources()
        {
            // Checks IsDisposed first, since managed cleanup may already have disposed it.
            if (Observable != null && !Observable.IsDisposed) Observable.Dispose();
            if (IsConnected) Disconnect();
            base.CleanupUnmanagedResources();
        }
    }
}
