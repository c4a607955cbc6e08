/*
 * Loads HTML text from a file into a web view and lets the user export what the view shows. The
 * share handler renders the view to a PDF and hands it to the system share feature. The copy
 * handler renders it to a PNG and puts it on the clipboard. Both report errors in a toast. The
 * other handlers open pages modally without animation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Forms9Patch;
using System.IO;

namespace Luangiaitutru
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Luangiai : Xamarin.Forms.ContentPage
    {
        ClsPhoneSystem cls = new ClsPhoneSystem();

        public Luangiai()
        {
            InitializeComponent();
            // The file's text is used as the page's HTML markup as it stands.
            webView.Source = new HtmlWebViewSource { Html = cls.ReadFile("Luangiai.txt") };
            shareButton.Clicked += ShareButton_Clicked;
        }


        private async void ShareButton_Clicked(object sender, EventArgs e)
        {
            // If PDF export is unavailable, a toast is the only outcome and nothing is shared.
            if (ToPdfService.IsAvailable)
            {
                var result = await ToPdfService.ToPdfAsync(webView, "output.pdf");
                // A null result is ignored silently. On error, Result holds the message shown.
                // Otherwise it holds the path of the file whose bytes are shared.
                if (result != null)
                {
                    if (result.IsError)
                    {
                        using (Toast.Create("PDF Failure", result.Result)) { }
                    }
                    else
                    {
                        var mic = new MimeItemCollection();
                        mic.AddBytesFromFile("application/pdf", result.Result);
                        Forms9Patch.Sharing.Share(mic, shareButton);
                    }
                }
            }
            else
            {
                using (Toast.Create(null, "PDF Export is not available on this device")) { }
            }
        }
        private async void CopyPngButton_Clicked(object sender, EventArgs e)
        {
            // No availability check is made before rendering the PNG, unlike the PDF path.
            var result = await ToPngService.ToPngAsync(webView, "output.png");
            if (result != null)
            {
                if (result.IsError)
                {
                    using (Toast.Create("PNG Failure", result.Result)) { }
                }
                else
                {
                    var mic = new MimeItemCollection();
                    mic.AddBytesFromFile("image/png", result.Result);
                    Forms9Patch.Clipboard.Entry = mic;
                }
            }
        }

        private void HomeImageButtonClicked(object sender, EventArgs e)
        {
            // The push is not awaited, so each click adds a new page instance on top of the modal
            // stack.
            Navigation.PushModalAsync(new MainPage(), false);
        }

        private void ToolsImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Tools(), false);
        }


        private void AboutImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new About(), false);
        }

        private void HelpImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Help(), false);
        }
    }
}
