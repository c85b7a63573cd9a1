// Stand-in for the EpixCode event library's namespace: src imports Com.EpixCode.Util.Events, while
// the extension methods themselves live in the global EventExtension.
namespace Com.EpixCode.Util.Events
{
    internal static class NamespaceHolder
    {
    }
}
