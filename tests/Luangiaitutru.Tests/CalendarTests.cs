/*
 * Checks ClsCalendar's month pillar, thai nguyen and solar-term moments by calling it directly,
 * and checks one header label through the host, against exact Vietnamese strings and time windows.
 */
using System;
using Xunit;

namespace Luangiaitutru.Tests
{
    public class CalendarTests
    {
        /// <summary>
        /// xUnit builds a new CalendarTests for each test, so every test gets its own ClsCalendar
        /// and no state from one call reaches another test.
        /// </summary>
        readonly ClsCalendar cld = new ClsCalendar();

        [Fact]
        public void ThaiNguyenIsSetForAQuyMonth()
        {
            cld.Lichtietkhi(20, 9, 2024, 10, 0, 7);

            Assert.Equal("Quý Dậu", cld.Thang);
            Assert.Equal("Giáp Tý", cld.Thainguyen);
        }

        [Fact]
        public void TermMomentsAreFoundOnTheirDayAndWithinMinutesOfPublishedTimes()
        {
            // Only the day of the returned moment is compared, so any time on 4 Feb 2024 passes.
            Assert.Equal(new DateTime(2024, 2, 4), cld.Getgiogiaolenh(5, 2, 2024, 7).Date);
            Assert.InRange(cld.Getngaygiaolenh(6, 2024, 7), new DateTime(2024, 6, 5, 11, 5, 0), new DateTime(2024, 6, 5, 11, 15, 0));
            Assert.InRange(cld.Getngaygiaolenh(2, 2000, 7), new DateTime(2000, 2, 4, 19, 35, 0), new DateTime(2000, 2, 4, 19, 45, 0));
        }

        [Fact]
        public void MonthPillarChangesAtTheTermMoment()
        {
            // 10 and 12 lie on either side of the 5 June 2024 moment that the test above pins
            // between 11:05 and 11:15.
            cld.Lichtietkhi(5, 6, 2024, 10, 0, 7);
            Assert.Equal("Kỷ Tỵ", cld.Thang);

            cld.Lichtietkhi(5, 6, 2024, 12, 0, 7);
            Assert.Equal("Canh Ngọ", cld.Thang);
        }

        [Fact]
        public void TieuTuyetIsSpelledAsItsSiblingsAndStartsTheTenthMonth()
        {
            Assert.Equal("Tiểu tuyết", cld.GetTietkhi(25, 11, 2024));
            cld.Lichtietkhi(25, 11, 2024, 10, 0, 7);
            Assert.Equal("Ất Hợi", cld.Thang);
        }

        [Fact]
        public void WeekdayCodeMovesOnEachDay()
        {
            // 4/1/2026 is a Sunday (code 1), 5/1/2026 a Monday (code 2).
            Assert.Equal(4, cld.Getday(4, 1, 2026, 1));
            Assert.Equal(5, cld.Getday(5, 1, 2026, 2));
        }

        [Fact]
        public void HeaderHourPillarTakesNextDayAt23()
        {
            var host = JobTests.Start();

            host.Do("set Tgio 23:15");

            Assert.EndsWith("Giờ: Nhâm Tý", host.Find<Xamarin.Forms.Label>("lbAmlich").Text);
        }
    }
}
