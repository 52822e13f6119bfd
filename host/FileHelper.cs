using System;
using System.IO;

namespace Preppy_Mobile.Host
{
    // The app's files lie in the user's local application data folder.
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), filename);
        }
    }
}
