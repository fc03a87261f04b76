/*
 * Carries the result of a download: whether the file was saved, plus an error message.
 */
namespace DallaVex.Shared
{
    using System;

    public class DownloadEventArgs : EventArgs
    {
        public bool FileSaved;
        public string ErrorMessage;

        public DownloadEventArgs(bool fileSaved, string errorMessage)
        {
            FileSaved = fileSaved;
            ErrorMessage = errorMessage;
        }
    }

}
