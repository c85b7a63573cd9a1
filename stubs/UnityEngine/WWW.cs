// Stand-in for UnityEngine.WWW: its URL escaping (form style, a space becomes "+").
namespace UnityEngine
{
    public class WWW
    {
        public static string EscapeURL(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }
}
