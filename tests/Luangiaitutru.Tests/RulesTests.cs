using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Luangiaitutru.Tests
{
    public class RulesTests
    {
        readonly ClsTutru cltt = new ClsTutru();

        /// <summary>The star cells of the four pillars (year, month, day, hour) of a reading built in the host.</summary>
        static string[] Stars(string date, string time) =>
            Regex.Matches(JobTests.Html(JobTests.Reading(date, time, "Nam")), "<font size='2' color='Red'><b>([^<]*)</b>")
                .Select(m => m.Groups[1].Value).ToArray();

        [Fact]
        public void HiddenStemTenGodsKeepEveryStem()
        {
            Assert.Equal(", Tài, Quan, Ấn, ", cltt.GetThantang("Giáp", cltt.CanTang("Sửu")));
        }

        [Fact]
        public void StarCellsCountEveryHiddenStemAndTheDayPillarOwnPair()
        {
            Assert.Contains("T.Ất", Stars("1990-09-20", "10:00")[1]);
            Assert.DoesNotContain("T.Quán", Stars("1984-02-10", "15:30")[2]);
        }

        [Fact]
        public void TuForDanNgoTuatMonthsIsMauOrQuy()
        {
            Assert.Equal("Tú, ", cltt.DucTu("Ngọ", "Quý", ""));
            Assert.Equal("", cltt.DucTu("Ngọ", "Kỷ", ""));
            Assert.Equal("Tú, ", cltt.DucTu("Ngọ", "Mậu", ""));
        }

        [Fact]
        public void KyFollowsDinhLifeStages()
        {
            Assert.Equal("Tử", cltt.Vongtruongsinh("Dần", "Kỷ"));
            Assert.Equal("Trường sinh", cltt.Vongtruongsinh("Dậu", "Kỷ"));
        }

        [Fact]
        public void LifePalaceStemCountsForwardFromDanInTheYearPillarYear()
        {
            Assert.Equal("Ất Hợi", cltt.GetCungmenh(15, 3, 2024, 7, "6"));
            Assert.Equal("Đinh Mão", cltt.GetCungmenh(20, 2, 2024, 7, "0"));
            Assert.Equal("Nhâm Tuất", cltt.GetCungmenh(15, 1, 2024, 7, "12"));
            Assert.Equal("Tân Hợi", cltt.GetCungmenh(28, 12, 2022, 7, "12"));
        }
    }
}
