using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Preppy_Mobile.Serializer
{
    public class XStorage
    {
        // A missing file throws, so the caller falls back to a fresh view model.
        public static Task<string> ReadStorageFile(string fileName)
        {
            return Task.FromResult(File.ReadAllText(DependencyService.Get<IFileHelper>().GetLocalFilePath(fileName)));
        }

        public static Task WriteStorageFile<T>(string json, string fileName)
        {
            File.WriteAllText(DependencyService.Get<IFileHelper>().GetLocalFilePath(fileName), json);
            return Task.CompletedTask;
        }
    }
}
