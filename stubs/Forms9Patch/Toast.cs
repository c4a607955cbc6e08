// Stand-in for Forms9Patch.Toast: the toast is handed to the host's screen through
// MessagingCenter (message "Forms9Patch.Toast", the title and text as one line).
using System;
using Xamarin.Forms;

namespace Forms9Patch
{
    public class Toast : IDisposable
    {
        public const string SignalName = "Forms9Patch.Toast";

        public static Toast Create(string title, string text)
        {
            var toast = new Toast();
            MessagingCenter.Send(toast, SignalName, string.IsNullOrEmpty(title) ? text : title + ": " + text);
            return toast;
        }

        public void Dispose()
        {
        }
    }
}
