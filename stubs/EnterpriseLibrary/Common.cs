// Stand-in for Enterprise Library's Common block (not served by NuGet here): only the resource
// string loader that the framework's attributes call.
using System.Reflection;
using System.Resources;

namespace Microsoft.Practices.EnterpriseLibrary.Common
{
    public static class ResourceStringLoader
    {
        /// <summary>
        /// Reads the string resourceName from the resources named baseName in the given assembly.
        /// </summary>
        public static string LoadString(string baseName, string resourceName, Assembly asm)
        {
            return new ResourceManager(baseName, asm).GetString(resourceName);
        }
    }
}
