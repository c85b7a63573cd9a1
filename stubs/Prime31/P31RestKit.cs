// Stand-in for the Prime31 REST kit: a file imports its namespace but uses none of its types.
namespace P31RestKit
{
	internal static class NamespaceHolder
	{
	}
}
