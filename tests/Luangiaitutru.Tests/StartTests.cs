/*
 * Starts the app through the host, checks the main page header for the initial date, then sets the
 * date picker to a Sunday and checks that the header turns red.
 */
using FormsHost;
using Xamarin.Forms;
using Xunit;

// Every test starts the app anew and so replaces Application.Current: they must not overlap.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Luangiaitutru.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsMainPageHeaderForDefaultDateAndSundayInRed()
        {
            var host = Host.Start();

            Assert.IsType<MainPage>(host.Top);
            Assert.Equal("7", host.Find<Label>("resultday").Text);
            Assert.Equal("THỨ NĂM", host.Find<Label>("resultname").Text);
            Assert.StartsWith("Âm lịch: 3/4/1970", host.Find<Label>("lbAmlich").Text);
            Assert.Equal("Tiết Lập hạ", host.Find<Label>("lbtiet").Text);
            // A weekday other than Sunday is expected in MidnightBlue, the contrast for the red
            // check below.
            Assert.Equal(Color.MidnightBlue, host.Find<Label>("resultday").TextColor);

            // 2023-01-01 is a Sunday, so the header should switch to CHỦ NHẬT.
            var screen = host.Do("set datepicNgay 2023-01-01");

            Assert.Contains("CHỦ NHẬT [Red]", screen);
            Assert.Equal(Color.Red, host.Find<Label>("resultday").TextColor);
        }
    }
}
