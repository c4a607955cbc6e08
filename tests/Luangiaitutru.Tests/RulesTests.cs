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

        /// <summary>What a reading built in the host shows in the green text after a label ("Mệnh cục", "Thân:", "Dụng thần").</summary>
        static string Cell(string date, string time, string label)
        {
            var html = JobTests.Html(JobTests.Reading(date, time, "Nam"));
            var start = html.IndexOf("<font color='Green'>", html.IndexOf(label)) + "<font color='Green'>".Length;
            return html.Substring(start, html.IndexOf("</font>", start) - start);
        }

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

        [Fact]
        public void DayMasterIsNotItsOwnTyAndHoiVuongIsTheMildestStrongTier()
        {
            Assert.Equal("Kiêu(Mộc), ", Cell("1970-05-07", "09:07", "Dụng thần"));
            Assert.Equal("Đinh(Hỏa)-Vượng", Cell("1983-02-08", "05:00", "Thân:"));
            Assert.Equal("Mậu(Thổ)-Hơi Vượng", Cell("1981-04-10", "20:00", "Thân:"));
        }

        [Fact]
        public void ChartPatternFollowsTheStemsTheMonthHolds()
        {
            Assert.Equal("Thất-Sát-Cách", Cell("1985-09-13", "10:00", "Mệnh cục"));
            Assert.Equal("Chánh-Ấn-Cách", Cell("1985-10-16", "10:00", "Mệnh cục"));
            Assert.Equal("Chánh-Ấn-Cách", Cell("1986-02-14", "10:00", "Mệnh cục"));
            Assert.Equal("Thất-Sát-Cách", Cell("1985-06-11", "18:00", "Mệnh cục"));
            Assert.Equal("Phiến-Tài-Cách", Cell("1985-10-12", "08:00", "Mệnh cục"));
            Assert.Equal("Thương-Quan-Cách", Cell("1985-06-14", "12:00", "Mệnh cục"));
        }

        [Fact]
        public void LuckPeriodStartsFromTheTermMomentAtThreeDaysAYear()
        {
            // 13 days 13 h 46 min to Mang chủng 1970: 4 years, 4 months, 65 days and 92 hours.
            Assert.Contains("ĐẠI VẬN 1</b><br/>( 4T - 30/11/1974 )", JobTests.Html(JobTests.Reading("1970-05-23", "20:00", "Nam")));
            // Before Kinh trập's moment that afternoon: 15 h 31 min to it.
            Assert.Contains("ĐẠI VẬN 1</b><br/>( 0T - 21/5/1984 )", JobTests.Html(JobTests.Reading("1984-03-05", "01:00", "Nam")));
        }
    }
}
