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
            // pumping messages.
            Thread backgroundThread = new Thread(task);
            backgroundThread.Name = "RunTaskWithWaitDialog Thread";
            backgroundThread.Start();

            // The dialog polls this delegate and closes once the thread has stopped; an exception
            // in the task ends the thread and so also closes the dialog.
            using (WaitDialogDesigner ccd = new WaitDialogDesigner(text, caption, delegate { return backgroundThread.ThreadState.HasFlag(ThreadState.Stopped); }))
            {
                ccd.ShowDialog();
            }
        }
    }
}
