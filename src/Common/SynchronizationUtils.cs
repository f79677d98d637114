using System.Threading;
using System.ComponentModel;
namespace TELRAVIK.Bib.Common
{
    public static class SynchronizationUtils
    {
        /// <summary>
        /// Marshals an action onto the context's thread, usually the UI thread. Synchronous calls
        /// block until the action runs; asynchronous ones return at once. A null context only
        /// asserts and the action is not run.
        /// </summary>
        public static void SafeCall(SynchronizationContext context, bool synchronous, System.Action action)
        {
            if (context != null)
            {
                if (synchronous)
                {
                    try
                    {
                        // Send waits, and the action cannot become invalid
                        context.Send(objState => action(), null);
                    }
                    catch (InvalidAsynchronousStateException)
                    {
                        // The user closed the form and the action cannot be invoked
                    }
                }
                else
                {
                    // Post doesn't wait, and the action might become invalid
                    context.Post(objState => action(), null);
                }
            }
            else
            {
                Assert.AssertMessage("SynchronizationConext should not be null");
            }
        }
    }
}
