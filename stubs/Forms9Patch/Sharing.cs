// Stand-in for Forms9Patch's MimeItemCollection, Sharing and Clipboard. The share sheet is the
// host's screen: Share hands it one line per item (mime type, size, file) through MessagingCenter
// (message "Forms9Patch.Share").
using System.Collections.Generic;
using System.IO;
using Xamarin.Forms;

namespace Forms9Patch
{
    public class MimeItemCollection
    {
        internal readonly List<string> Items = new List<string>();

        public void AddBytesFromFile(string mimeType, string path)
        {
            Items.Add(mimeType + " " + new FileInfo(path).Length + " bytes " + path);
        }
    }

    public static class Sharing
    {
        public const string SignalName = "Forms9Patch.Share";

        public static void Share(MimeItemCollection items, VisualElement anchor)
        {
            foreach (var item in items.Items)
                MessagingCenter.Send(items, SignalName, item);
        }
    }

    public static class Clipboard
    {
        public static MimeItemCollection Entry { get; set; }
    }
}
