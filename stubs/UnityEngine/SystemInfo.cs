// Stand-in for the Unity engine (not Unity): SystemInfo reports this machine; WWW only escapes URLs.
using System;
using System.Text;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "Unknown"; } }
    }

    public class WWW
    {
        // Unity's escaping: space as '+', and UTF-8 bytes of other reserved or non-ASCII characters as %xx.
        public static string EscapeURL(string s)
        {
            const string reserved = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                if (b == ' ') sb.Append('+');
                else if (b < 32 || b > 126 || reserved.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }
    }
}
