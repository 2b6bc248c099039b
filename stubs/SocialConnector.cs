// Stand-in for the SocialConnector share plugin. There is no share sheet here: it prints what would
// be shared, with the size of the image file, and keeps the last share.
using System;
using System.IO;

namespace SocialConnector
{
    public static class SocialConnector
    {
        public static string lastText, lastUrl, lastImagePath;

        public static void Share(string text, string url, string textureUrl)
        {
            lastText = text; lastUrl = url; lastImagePath = textureUrl;
            string size = File.Exists(textureUrl) ? new FileInfo(textureUrl).Length + " bytes" : "missing";
            Console.WriteLine("share: \"" + text + "\" url \"" + url + "\" image " + textureUrl + " (" + size + ")");
        }
    }
}
