/*
 * Drives the whole app through FormsHost.Host: commands set and tap views by x:Name, then the
 * tests read views on the top page, the reading's HTML from webView, the alerts and shares the
 * host collected, and files in the local application data folder. CalendarTests and RulesTests use
 * Start, Reading, Html and Green as well. Each test starts its own host, and Host.Start
 * unsubscribes the previous one, so alerts and shares never carry over from one test to the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using FormsHost;
using Xamarin.Forms;
using Xunit;

namespace Luangiaitutru.Tests
{
    public class JobTests
    {
        /// <summary>
        /// The folder the PDF stub writes into and where Luangiai.txt, reg1.txt and Treg1.txt are
        /// checked; files left here stay for later tests on the same machine.
        /// </summary>
        static readonly string AppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// Starts the app in the host. The alert that CheckRun (async void) awaits is never
        /// answered here, so xunit's context, which waits for async void calls to end, is left.
        /// </summary>
        internal static Host Start()
        {
            // SynchronizationContext.Current belongs to one thread, so this must run on the test's
            // own thread before Host.Start creates the app.
            SynchronizationContext.SetSynchronizationContext(null);
            return Host.Start();
        }

        /// <summary>Starts the app, fills the birth fields and taps "Lập lá số" (the refused activation takes about 15 s).</summary>
        internal static Host Reading(string date, string time, string sex, string name = "Trần Thị Bích")
        {
            var host = Start();
            // While an alert is open, Host.Do refuses every command except a tap on that alert's
            // buttons, so these sets only take effect if no alert is open yet; the screens they
            // return are dropped.
            host.Do("set datepicNgay " + date);
            host.Do("set Tgio " + time);
            host.Do("set Cbgioitinh " + sex);
            host.Do("set hoten " + name);
            host.Do("tap luangiai");
            return host;
        }

        internal static string Html(Host host) => ((HtmlWebViewSource)host.Find<WebView>("webView").Source).Html;

        /// <summary>The cells printed large and green after a heading: pillars after "GIỜ", luck periods after "ĐẠI VẬN 1".</summary>
        internal static string[] Green(string html, string after) =>
            Regex.Matches(html.Substring(html.IndexOf(after, StringComparison.Ordinal)), "<font size='4' color='Green'><b>([^<]+)</b>")
                .Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void ReadingIsBuiltSavedAndShown()
        {
            var host = Reading("1970-05-07", "09:07", "Nam");

            Assert.IsType<Luangiai>(host.Top);
            var html = Html(host);
            Assert.Contains("Trần Thị Bích", html);
            // Green collects every matching cell from GIỜ</b> to the end of the page, so Take(4)
            // keeps only the first four, and [0] after ĐẠI VẬN 1 is the first luck period.
            Assert.Equal(new[] { "Canh Tuất", "Tân Tỵ", "Đinh Hợi", "Ất Tỵ" }, Green(html, "GIỜ</b>").Take(4));
            Assert.Equal("Nhâm Ngọ", Green(html, "ĐẠI VẬN 1")[0]);
            Assert.Equal(html, File.ReadAllText(Path.Combine(AppData, "Luangiai.txt")));
        }

        [Fact]
        public void ReadingTakesNextDayAfter23AndCountsLuckBackwardForNu()
        {
            var html = Html(Reading("1970-05-07", "23:15", "Nữ"));

            // Index 2 is the day pillar: at 23:15 it is Mậu Tý, the cycle's next pair after the
            // Đinh Hợi shown at 09:07 on the same date.
            Assert.Equal("Mậu Tý", Green(html, "GIỜ</b>")[2]);
            // Canh Thìn is one step back from the month pillar Tân Tỵ, and Nam's first period,
            // Nhâm Ngọ, is one step forward from it.
            Assert.Equal("Canh Thìn", Green(html, "ĐẠI VẬN 1")[0]);
        }

        [Fact]
        public void ActivationIsRefusedShowsDeviceIdAndDeletesKey()
        {
            File.WriteAllText(Path.Combine(AppData, "reg1.txt"), "key");

            var host = Reading("1970-05-07", "09:07", "Nam");

            var alert = Assert.Single(host.Alerts);
            Assert.Contains("Ứng dụng chưa được kích hoạt", alert.Message);
            Assert.Contains("sid=" + File.ReadAllText(Path.Combine(AppData, "Treg1.txt")), alert.Message);
            Assert.False(alert.Result.Task.IsCompleted);
            Assert.False(File.Exists(Path.Combine(AppData, "reg1.txt")));
        }

        [Fact]
        public void ShareButtonSharesReadingAsPdf()
        {
            var host = Reading("1970-05-07", "09:07", "Nam");

            // Lưu-In PDF lies beneath the refused activation's alert, so the test presses it itself.
            ((IButtonController)host.Find<Button>("shareButton")).SendClicked();
            // Polls for up to 120 s, the same limit the PDF stub gives Chromium, because rendering
            // runs on a background task.
            for (var waited = 0; host.Shares.Count == 0 && waited < 120; waited++)
                Thread.Sleep(1000);

            var item = Assert.Single(host.Shares);
            Assert.StartsWith("application/pdf ", item);
            // Share lines are built as type, size, " bytes ", path, so the path is everything
            // after the first " bytes ", which is 7 characters long.
            var bytes = File.ReadAllBytes(item.Substring(item.IndexOf(" bytes ", StringComparison.Ordinal) + 7));
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(bytes, 0, 4));
        }

        [Fact]
        public void ToolsConvertsSolarToLunar()
        {
            var host = Start();
            host.Do("tap tools");

            host.Do("set dateDL 2026-02-17");

            Assert.Equal(new DateTime(2026, 1, 1), host.Find<DatePicker>("dateAL").Date);
        }

        [Fact]
        public void ToolsConvertsLunarToSolar()
        {
            var host = Start();
            host.Do("tap tools");
            host.Do("tap al");

            host.Do("set dateAL 2026-01-01");

            Assert.Equal(new DateTime(2026, 2, 17), host.Find<DatePicker>("dateDL").Date);
        }

        [Fact]
        public void ToolsCountsDaysBetweenDates()
        {
            var host = Start();
            host.Do("tap tools");

            host.Do("set dateDL2 2026-01-01");
            host.Do("set dateDL3 2026-03-01");

            // January's 31 days plus February 2026's 28 days give 59.
            Assert.Equal("Số ngày: 59", host.Find<Label>("Total").Text);
        }

        [Fact]
        public void ToolsShowsSolarTermAtDateAndTime()
        {
            var host = Start();
            host.Do("tap tools");
            host.Do("set gio 10:00");

            host.Do("set dateDL1 2026-02-04");
            Assert.Equal("Lập xuân", host.Find<Label>("tk").Text);

            host.Do("set dateDL1 2026-01-10");
            // 10 Jan falls after Tiểu hàn begins in early January and before Đại hàn, so the label
            // must show the term in force, not only the term whose first day it is.
            Assert.Equal("Tiểu hàn", host.Find<Label>("tk").Text);
        }

        [Fact]
        public void AboutPageShowsAboutUs()
        {
            var host = Start();

            host.Do("tap about");

            Assert.Contains("About us", host.Find<Label>("lbab").Text);
        }

        [Fact]
        public void HelpPageShowsUserGuide()
        {
            var host = Start();

            host.Do("tap help");

            Assert.Contains("HƯỚNG DẪN SỬ DỤNG", host.Find<Label>("Lbhelp").Text);
        }

        [Fact]
        public void BottomBarOpensEachPageFromEveryPage()
        {
            // Each row gives the button that opens a page from the main page (empty for the main
            // page itself), then that page's bottom-bar buttons, each with the page type it must
            // open.
            var bars = new[]
            {
                ("", new[] { ("tools", typeof(Tools)), ("about", typeof(About)), ("help", typeof(Help)) }),
                ("luangiai", new[] { ("home", typeof(MainPage)), ("tools", typeof(Tools)), ("about", typeof(About)), ("help", typeof(Help)) }),
                ("tools", new[] { ("home1", typeof(MainPage)), ("about1", typeof(About)), ("help1", typeof(Help)) }),
                ("about", new[] { ("home1", typeof(MainPage)), ("tools1", typeof(Tools)), ("help1", typeof(Help)) }),
                ("help", new[] { ("home1", typeof(MainPage)), ("tools1", typeof(Tools)), ("about1", typeof(About)) }),
            };
            foreach (var (from, buttons) in bars)
                foreach (var (button, page) in buttons)
                {
                    var host = Start();
                    if (from != "")
                        host.Do("tap " + from);
                    // An open alert on the reading page would make Do refuse the tap, so the click
                    // is sent to the button directly.
                    if (from == "luangiai")
                        ((IButtonController)host.Find<Element>(button)).SendClicked();
                    else
                        host.Do("tap " + button);
                    Assert.IsType(page, host.Top);
                }
        }
    }
}
