/*
 * Checks ClsTutru's rules in two ways: direct calls on a ClsTutru or on a chart built from four
 * pillar strings, and full readings through the host, whose HTML is searched for the red star
 * cells or for the green text after a label. Each Stars or Cell call runs one whole Reading,
 * including about 15 s of refused activation, so the host-based tests are slow. Expected values
 * are exact strings, down to separators and trailing ", ".
 */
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

        /// <summary>A chart given by its four pillars: year, month, day and hour.</summary>
        static ClsTutru Chart(string nam, string thang, string ngay, string gio)
        {
            // Split() with no argument splits on white space, so each pillar must be written as
            // stem, space, branch; a single word fails on index 1.
            string[] y = nam.Split(), m = thang.Split(), d = ngay.Split(), h = gio.Split();
            return new ClsTutru { CanNam = y[0], ChiNam = y[1], CanThang = m[0], ChiThang = m[1], CanNgay = d[0], ChiNgay = d[1], CanGio = h[0], ChiGio = h[1] };
        }

        /// <summary>What a reading built in the host shows in the green text after a label ("Mệnh cục", "Thân:", "Dụng thần").</summary>
        static string Cell(string date, string time, string label)
        {
            var html = JobTests.Html(JobTests.Reading(date, time, "Nam"));
            // Takes the first green font after the first occurrence of the label; a missing label
            // gives a start index of -1, and IndexOf throws on it.
            var start = html.IndexOf("<font color='Green'>", html.IndexOf(label)) + "<font color='Green'>".Length;
            return html.Substring(start, html.IndexOf("</font>", start) - start);
        }

        [Fact]
        public void HiddenStemTenGodsKeepEveryStem()
        {
            // Three names, one per hidden stem that CanTang gives for Sửu, after a leading ", "
            // and each followed by ", ".
            Assert.Equal(", Tài, Quan, Ấn, ", cltt.GetThantang("Giáp", cltt.CanTang("Sửu")));
        }

        [Fact]
        public void StarCellsCountEveryHiddenStemOnItsOwnPillar()
        {
            // [1] is the month pillar's cell and [2] the day pillar's.
            Assert.Contains("T.Ất", Stars("1990-09-20", "10:00")[1]);
            Assert.DoesNotContain("T.Quán", Stars("1984-02-10", "15:30")[2]);
            // Year Giáp Thìn, month Đinh Sửu: Thìn is no nobleman's branch, Sửu is Mậu's.
            Assert.DoesNotContain("T.Ất", Stars("2025-01-20", "10:00")[0]);
            // Month and hour are both Tỵ, in a Tỵ month whose stems hold Canh and Ất.
            Assert.Contains("Tú, N.Đức, Tú, Tú, Tú", Stars("1970-05-07", "09:07")[3]);
        }

        [Fact]
        public void HarmfulStarsFollowTheDayStemAndItsTenDayCycle()
        {
            // Each star method returns its abbreviation followed by ", " on a hit, and an empty
            // string otherwise.
            Assert.Equal("K.Dương, ", cltt.KinhDuong("Kỷ", "Tỵ"));
            Assert.Equal("", cltt.KinhDuong("Kỷ", "Dần"));
            // Ất Sửu belongs to the Giáp Tý run of ten days, Giáp Tý to Quý Dậu, which uses the
            // branches Tý to Dậu and leaves Tuất and Hợi void; so Hợi is a hit and Dậu is not.
            Assert.Equal("K.Vong, ", cltt.KhongVong("Ất Sửu", "Hợi"));
            Assert.Equal("", cltt.KhongVong("Ất Sửu", "Dậu"));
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
            // 15 Jan 2024 comes before the 2024 Lập xuân moment on 4 Feb, so its year pillar is
            // still 2023's, and 28 Dec 2022 keeps 2022's; 20 Feb and 15 Mar 2024 fall after that
            // moment.
            Assert.Equal("Ất Hợi", cltt.GetCungmenh(15, 3, 2024, 7, "6"));
            Assert.Equal("Đinh Mão", cltt.GetCungmenh(20, 2, 2024, 7, "0"));
            Assert.Equal("Nhâm Tuất", cltt.GetCungmenh(15, 1, 2024, 7, "12"));
            Assert.Equal("Tân Hợi", cltt.GetCungmenh(28, 12, 2022, 7, "12"));
        }

        [Fact]
        public void DayMasterIsNotItsOwnTyAndHoiVuongIsTheMildestStrongTier()
        {
            // Cell returns the text exactly as printed: ten god(element) with a trailing ", "
            // after Dụng thần, and stem(element)-tier after Thân:.
            Assert.Equal("Kiêu(Mộc), ", Cell("1970-05-07", "09:07", "Dụng thần"));
            Assert.Equal("Đinh(Hỏa)-Vượng", Cell("1983-02-08", "05:00", "Thân:"));
            Assert.Equal("Mậu(Thổ)-Hơi Vượng", Cell("1981-04-10", "20:00", "Thân:"));
        }

        [Fact]
        public void StrongTiersAndTheirReasoning()
        {
            // Twice the weak total but under three times.
            Assert.EndsWith("'Vượng", Chart("Mậu Tý", "Canh Tuất", "Canh Thân", "Tân Mùi").Luangiai());
            var chart = Chart("Bính Thìn", "Tân Hợi", "Giáp Tý", "Nhâm Dần");
            Assert.Equal("Cực Vượng", chart.NhatchuVuongSuy());
            // Luanvuongsuy is read only after NhatchuVuongSuy has run on the same chart.
            Assert.EndsWith("được lệnh. Có Kiêu trợ thân nên Nhật Chủ 'Cực Vượng'", chart.Luanvuongsuy);
        }

        [Fact]
        public void StructureVerdictKeepsSealAndSelfPunishmentNeedsTwoBranches()
        {
            Assert.Equal("Đắc 'Chánh-Tài-Cách'(Thân Nhược Tài Cường có Ấn hộ thân)", Chart("Canh Ngọ", "Nhâm Dần", "Ất Sửu", "Mậu Dần").GetCachcucthanhbai());
            Assert.Equal("", cltt.GetDiachiTamhinh("Thìn Dần Ngọ Tý"));
            Assert.Equal("Thìn hình Thìn", cltt.GetDiachiTamhinh("Thìn Dần Thìn Tý"));
        }

        [Fact]
        public void StemPairTransformsUnderTheMonthOrLuckPillarElement()
        {
            var chart = Chart("Canh Ngọ", "Kỷ Sửu", "Giáp Tý", "Giáp Tý");
            // Giáp and Kỷ are the pair in both calls; the calls differ only in the first argument,
            // the mode string and the 4.
            Assert.Contains("hợp hoá Thổ cục", chart.GetNguhopHoacuc("", "Giáp", "Kỷ", 0, 0, 0, 7, 0, "ngaythang", "Nam"));
            // Earth month, fourth luck pillar Quý Tỵ (fire).
            Assert.Contains("hợp hoá Thổ cục", chart.GetNguhopHoacuc("Kỷ Sửu", "Giáp", "Kỷ", 0, 0, 0, 7, 4, "namdaivan", "Nam"));
        }

        [Fact]
        public void ChartPatternExplanationNamesThePatternItReturns()
        {
            foreach (var (chart, pattern) in new[]
            {
                (Chart("Bính Dần", "Quý Mão", "Giáp Tý", "Giáp Tý"), "Chánh-Tài-Cách"),
                (Chart("Canh Thân", "Quý Mùi", "Giáp Tý", "Giáp Tý"), "Chánh-Tài-Cách"),
                (Chart("Canh Ngọ", "Canh Thìn", "Đinh Mão", "Canh Tuất"), "Thương-Quan-Cách"),
                (Chart("Canh Ngọ", "Kỷ Sửu", "Canh Thìn", "Canh Thìn"), "Chánh-Ấn-Cách"),
                (Chart("Canh Ngọ", "Ất Mùi", "Tân Dậu", "Canh Dần"), "Phiến-Tài-Cách"),
            })
            {
                // Luancachcuc is read after GetCachCuc has run on the same chart, and it must
                // show, in bold, the very pattern that call returned.
                Assert.Equal(pattern, chart.GetCachCuc(chart.ChiThang, chart.CanNgay));
                Assert.Contains("<b>" + pattern + "</b>", chart.Luancachcuc);
            }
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

        /// <summary>
        /// At three days to a year, one day counts as four months, one hour as five days and one
        /// minute as two hours: 13 h 46 min become 65 days and 92 hours, and 15 h 31 min become 75
        /// days and 62 hours, which from 5/3/1984 01:00 lands on 21/5/1984.
        /// </summary>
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
