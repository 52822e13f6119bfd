/*
 * Declares one method that turns a file name into a local path string.
 */
namespace Preppy_Mobile
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
    }
}
