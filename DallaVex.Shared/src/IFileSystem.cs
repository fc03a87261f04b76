/*
 * File downloads from a source location, of wallet pass files, and of byte images with a name and
 * type into a folder, plus an OnFileDownloaded event for listeners.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public interface IFileSystem
    {
        Task DownloadFileAsync(string imageSoureLocation, string folder);
        void DownloadWalletFile(List<string> passFilePath, int count);
        Task DownloadByteImageAsync(List<byte[]> boardingPassImages, string folder, string imagename, string fileType);
        bool IsPasskitAvalble();
        string Fileconverter(string filename);

        event EventHandler<DownloadEventArgs> OnFileDownloaded;
    }
}
