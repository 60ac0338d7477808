// Stand-in for the Apache Thrift C# library's Thrift.Collections: its namespace, which the generated classes
// import without using any of its members.
namespace Thrift.Collections
{
    /// <summary>Only gives the namespace a type, so that the generated classes' using directive resolves.</summary>
    public static class ThriftCollectionsNamespace
    {
    }
}
