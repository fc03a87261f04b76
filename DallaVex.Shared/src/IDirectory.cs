/*
 * Internal to the assembly: creates, removes and renames directories, where create and rename
 * return strings.
 */
namespace DallaVex.Shared
{
    interface IDirectory
    {
        string CreateDirectory(string directoryName, string filename);
        void RemoveDirectory();
        string RenameDirectory(string oldDirectoryName, string newDirectoryName);
    }
}
