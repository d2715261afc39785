// Stand-in for Enterprise Library's Data block (not served by NuGet here): only the type that the
// framework's reader extensions extend; none of its members is called.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
    }
}
