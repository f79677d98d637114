using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace TELRAVIK.Bib.Common
{
    public static class RunTaskWithWaitDialog
    {
        /// <summary>
        /// Runs the specified task in a background thread AND displays a wait dialog.
        /// </summary>
        /// <param name="text">The wait dialog string resource.</param>
        /// <param name="caption">The wait dialog title string resource.</param>
        /// <param name="task">The task.</param>
        public static void Run(string text, string caption, ThreadStart task)
        {
            // The task runs on a separate thread while the modal dialog keeps the UI thread
            // pumping messages. An exception in the task is kept and ends the thread.
            Exception taskException = null;
            Thread backgroundThread = new Thread(delegate () { try { task(); } catch (Exception e) { taskException = e; } });
            backgroundThread.Name = "RunTaskWithWaitDialog Thread";
            backgroundThread.Start();

            // The dialog polls this delegate and closes once the thread has stopped.
            using (WaitDialogDesigner waitDialog = new WaitDialogDesigner(text, caption, delegate { return backgroundThread.ThreadState.HasFlag(ThreadState.Stopped); }))
            {
                waitDialog.ShowDialog();
            }

            // The task's exception is thrown again here, on the caller's thread.
            if (taskException != null)
            {
                ExceptionDispatchInfo.Capture(taskException).Throw();
            }
        }
    }
}
