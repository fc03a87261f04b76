/*
 * Starts a not-yet-started task on the thread pool and reports any failure through an optional
 * callback instead of throwing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public static class TaskRunner
    {
        /// <returns>Task to await.</returns>
        public static async Task RunSafe(
            Task task,
            Action<Exception> onError = null,
            CancellationToken token = default(CancellationToken))
        {
            Exception error = null;

            try
            {
                // The token is checked only once, before start; cancelling later does not stop the
                // task.
                if (!token.IsCancellationRequested)
                {
                    await Task.Run(() =>
                    {
                        // Start needs a cold task, such as one made with new Task(...); a task
                        // already running throws here, and that exception reaches onError.
                        task.Start();
                        task.Wait();
                    });
                }
            }
            catch (TaskCanceledException)
            {
                // Ignore
            }
            catch (AggregateException ex)
            {
                Exception innerEx = ex.InnerException;
                // Keeps the innermost cause: an AggregateException wrapping an
                // HttpRequestException that wraps a SocketException yields the SocketException.
                while (innerEx.InnerException != null)
                {
                    innerEx = innerEx.InnerException;
                }
                error = innerEx;
            }
            catch (Exception ex)
            {
                error = ex;
            }

            if (error != null)
            {
                onError?.Invoke(error);
            }
        }
    }
}
