/*
 * Reads a named manifest resource from the executing assembly and returns it as one string.
 */
using System.IO;
using System.Reflection;

namespace TALVENOR.Utils
{
    internal static class EmbeddedResourceManager
    {
        internal static string Load(string resourceName)
        {
            string result;
            Assembly assembly = Assembly.GetExecutingAssembly();
            // An unknown name gives a null stream, which the StreamReader constructor rejects with
            // ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }
            return result;
        }
    }
}
