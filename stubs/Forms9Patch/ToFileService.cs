// Stand-in for Forms9Patch's ToPdfService and ToPngService. Android renders a WebView with
// Chromium; here Debian's headless Chromium renders the WebView's HTML into the app's local data
// folder under the file name given.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Forms9Patch
{
    public class ToFileResult
    {
        public bool IsError { get; }

        /// <summary>The file's path on success, the message on error.</summary>
        public string Result { get; }

        public ToFileResult(bool isError, string result)
        {
            IsError = isError;
            Result = result;
        }
    }

    public static class ToPdfService
    {
        internal const string Chromium = "/usr/bin/chromium";

        public static bool IsAvailable => File.Exists(Chromium);

        public static Task<ToFileResult> ToPdfAsync(WebView webView, string fileName)
            => Render(webView, fileName, "--print-to-pdf=");

        internal static Task<ToFileResult> Render(WebView webView, string fileName, string outputFlag)
        {
            var html = (webView.Source as HtmlWebViewSource)?.Html ?? "";
            return Task.Run(() =>
            {
                var work = Path.Combine(Path.GetTempPath(), "Forms9Patch-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(work);
                try
                {
                    var page = Path.Combine(work, "page.html");
                    File.WriteAllText(page, html);
                    var output = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
                    File.Delete(output);
                    var start = new ProcessStartInfo(Chromium,
                        "--headless --no-sandbox --disable-gpu --no-first-run --disable-background-networking " +
                        "--disable-component-update --disable-sync --user-data-dir=\"" + Path.Combine(work, "profile") + "\" " +
                        outputFlag + "\"" + output + "\" \"file://" + page + "\"")
                    {
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false
                    };
                    using (var chromium = Process.Start(start))
                    {
                        var errors = chromium.StandardError.ReadToEndAsync();
                        chromium.StandardOutput.ReadToEndAsync();
                        if (!chromium.WaitForExit(120000))
                        {
                            chromium.Kill();
                            return new ToFileResult(true, "Chromium did not finish in time");
                        }
                        if (chromium.ExitCode != 0 || !File.Exists(output))
                            return new ToFileResult(true, "Chromium failed (" + chromium.ExitCode + "): " + errors.Result);
                    }
                    return new ToFileResult(false, output);
                }
                catch (Exception ex)
                {
                    return new ToFileResult(true, ex.Message);
                }
                finally
                {
                    try { Directory.Delete(work, true); } catch (IOException) { }
                }
            });
        }
    }

    public static class ToPngService
    {
        public static Task<ToFileResult> ToPngAsync(WebView webView, string fileName)
            => ToPdfService.Render(webView, fileName, "--screenshot=");
    }
}
