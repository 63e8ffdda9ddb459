// A stand-in for Actipro's ResourceHelper: only the member that src/ calls.
using System.Reflection;

namespace ActiproSoftware.Windows
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Gives the pack URI base of the assembly's own resources, so that a path relative to the
        /// project root appended to it names a compiled resource of that assembly.
        /// </summary>
        public static string GetLocationUriStringBase(Assembly assembly)
        {
            return "pack://application:,,,/" + assembly.GetName().Name + ";component/";
        }
    }
}
