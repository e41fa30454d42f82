/*
 * Shows a WaitingWindow on its own STA thread with its own dispatcher, so it keeps repainting
 * while the calling thread is busy. ShowWaitingWindow starts the thread and polls every 100 ms
 * until the thread reports the window as shown or failed. CloseWaitingWindow posts Close to that
 * window's dispatcher. Closing clears the static fields and shuts the dispatcher down, which lets
 * the thread end. The fields hold one window at a time.
 */
using System.Threading;
using System.Windows.Threading;
using System.Windows;

namespace FrontDesk.Helpers
{
    public class WaitingWindow
    {
        public static void ShowWaitingWindow(string msg1, bool showCancel = false)
        {
            // The flag is reset before the thread starts so the wait below blocks until this
            // window is shown or has failed to show.
            _isShowingWaitingWindow = false;
            _waitingThread = new Thread(() =>
            {
                try
                {
                    // The lock keeps CloseWaitingWindow from reading the field while the window is
                    // being created and wired up.
                    lock (_waitingWindowLock)
                    {
                        _waitingWindow = new Windows.WaitingWindow(msg1, "", false, showCancel);
                        _waitingWindow.Show();
                        if (_waitingWindow != null)
                        {
                            _waitingWindow.Closed += (lsender, le) =>
                            {
                                // Shutting the dispatcher down makes Dispatcher.Run return, which
                                // ends the thread.
                                _waitingWindow?.Dispatcher.InvokeShutdown();
                                _waitingWindow = null;
                                _waitingThread = null;
                            };
                            _waitingWindow.OnCancel += (object s) =>
                            {
                                _waitingWindow.Dispatcher.BeginInvoke((System.Action)delegate {
                                    _waitingWindow.Close();
                                });                                
                            };
                        }
                        _isShowingWaitingWindow = true;
                    }
                    Dispatcher.Run();
                }
                catch (System.Exception ex)
                {
                    // The flag is set on failure too, so the caller's wait loop still ends.
                    _isShowingWaitingWindow = true;
                    MessageBox.Show($"{ex.Message}\r\n{ex.StackTrace}");
                }
            });

            _waitingThread.SetApartmentState(ApartmentState.STA);
            _waitingThread.Priority = ThreadPriority.Normal;
            _waitingThread.Start();
            Thread.Sleep(100);
            while (!_isShowingWaitingWindow)
                Thread.Sleep(100);
        }

        public static void CloseWaitingWindow()
        {
            lock (_waitingWindowLock)
            {
                if (_waitingWindow != null)
                {
                    // Close is posted to the window's own dispatcher because the window belongs to
                    // the waiting thread, not to the caller's thread.
                    _waitingWindow.Dispatcher.BeginInvoke((System.Action)delegate {
                        _waitingWindow.Close();
                    });
                }
            }
        }
        private static Thread _waitingThread = null;
        private static readonly object _waitingWindowLock = new object();
        private static Windows.WaitingWindow _waitingWindow = null;
        private static bool _isShowingWaitingWindow { get; set; } = false;
    }
}
