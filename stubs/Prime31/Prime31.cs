// Stand-in for the Prime31 plugins' namespace: a file imports it but uses none of its types.
namespace Prime31
{
	internal static class NamespaceHolder
	{
	}
}
