using System;
using System.Threading;
using System.Windows.Threading;

namespace FPSModule.ChildWindow
{
    /// <summary>
    /// The nested message loop that makes an in-view search panel modal, as cwActiveFPSSearch runs
    /// it: the caller of ShowHandlerDialog waits here until the panel is hidden.
    /// </summary>
    internal static class DialogLoop
    {
        public static void Run(Dispatcher objDispatcher, Func<bool> fnHidden)
        {
            while (!fnHidden())
            {
                if (objDispatcher.HasShutdownStarted ||
                    objDispatcher.HasShutdownFinished)
                {
                    break;
                }
                objDispatcher.Invoke(DispatcherPriority.Background,
                                     new ThreadStart(delegate { }));
                Thread.Sleep(20);
            }
        }
    }
}
