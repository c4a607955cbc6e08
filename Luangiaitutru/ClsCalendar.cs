/*
 * Converts between Gregorian dates and a lunisolar calendar computed from astronomical formulas,
 * and names years, months, days and hours from the ten-entry Can table and the twelve-entry Chi
 * table. Dates become integer day numbers through jdFromDate. NewMoon and SunLongitude supply the
 * moments that the month rules need, and getLunarMonth11 with getLeapMonthOffset anchors each
 * lunar year, so Solar2Lunar, its per-part variants and Lunar2Solar can count months from that
 * anchor. A second path uses solarLongitude, in degrees, to find the 15-degree band that a local
 * clock time falls in; GetTietkhi, the Getstarttk scans and the band-based month of Lichtietkhi
 * and GetTuTru are built on it. Several methods leave results in public fields, so a caller must
 * read them right after the call that fills them, because the next call overwrites them.
 */
using System;
using System.Collections;

namespace Luangiaitutru
{
    /// <summary>
    /// Apart from the public result fields, each method depends only on its arguments, plus today's
    /// date when a year argument of 0 is replaced by the current year.
    /// </summary>
    public class ClsCalendar
    {
        /// <summary>
        /// Lunar day, month and year numbers stored by Lichtietkhi and GetTuTru. The month is the
        /// band-based one chosen by their switch, and the year may already be shifted by one around
        /// months 1 and 12.
        /// </summary>
        public int sothang;
        public int sonam;
        public int songay;
        /// <summary>
        /// Stem-branch names of hour, day, month and year, written by Lichtietkhi, GetTuTru and
        /// doiduonglichsangamlich. Nams comes from the adjusted lunar year in the first two, but
        /// from the Gregorian year that Getcanchi receives in the third.
        /// </summary>
        public string Gio;
        public string Ngay;
        public string Thang;
        public string Nams;
        /// <summary>
        /// Written only by Lichtietkhi, from the month stem and branch offsets shown there; the
        /// other methods leave it as it was.
        /// </summary>
        public string Thainguyen;
        /// <summary>
        /// Month name from Canchithangtk, written in the band switch of Lichtietkhi and GetTuTru.
        /// Every name GetTietkhi can return has a case there, so each of those calls rewrites it.
        /// </summary>
        public string canchithangtietkhi;
        /// <summary>
        /// Set by Gettietkhi1 and GetTietkhi, which clear it first. Gettietkhi1 sets it true for
        /// any band it matches, while GetTietkhi sets it true only for odd-numbered bands.
        /// </summary>
        public bool tk;
        /// <summary>
        /// 0 or 1, rewritten by Solar2Lunar, SolarLunar, GetLunarYear, GetLunarMonth and
        /// GetLunarDay. It is 1 only when the month found is the repeated month of a 13-month year.
        /// Lunar2Solar has a parameter of the same name that hides this field, and Lunar2Solar
        /// never writes the field.
        /// </summary>
        public long lunarLeap;
        /// <summary>
        /// Floors toward negative infinity, so INT(2.7) is 2 and INT(-0.5) is -1; the day-number
        /// formulas rely on this. The floored value must fit in an int, or Convert.ToInt32 throws
        /// OverflowException.
        /// </summary>
        public int INT(double d)
        { return Convert.ToInt32(Math.Floor(d)); }
        /// <summary>
        /// Gives the integer day number of a date, the number that labels its noon; for example,
        /// (1, 1, 2000) gives 2451545. Months are shifted so that March starts the counting year
        /// and January and February become months 10 and 11 of the previous year, which puts the
        /// leap day at the end of the counting year.
        /// </summary>
        public long jdFromDate(long dd, long mm, long yy)
        {
            // For January, a = INT(13 / 12) = 1, so y = 2000 + 4800 - 1 = 6799 and m = 1 + 12 - 3
            // = 10. In the next line, INT((153 * 10 + 2) / 5) = 306 is the number of days that
            // come before that month in the shifted year.
            long a, y, m, jd; a = INT((14 - mm) / 12.0);
            y = yy + 4800 - a; m = mm + 12 * a - 3;
            // Gregorian count: 1 + 306 + 365 * 6799 + 1699 - 67 + 16 - 32045 = 2451545 for 1
            // January 2000. The three INT terms add the leap days: every fourth year, minus
            // centuries, plus every fourth century.
            jd = dd + INT((153 * m + 2) / 5.0) + 365 * y + INT(y / 4.0) - INT(y / 100.0) + INT(y / 400.0) - 32045;
            // Results below 2299161 fall before the Gregorian change, so the date is recounted
            // with the Julian-calendar rule, which keeps only the every-fourth-year leap term.
            // jdToDate uses the matching cut at 2299160.
            if (jd < 2299161) jd = Convert.ToInt32(dd + INT((153 * m + 2) / 5.0) + 365 * y + INT(y / 4.0) - 32083);
            return jd;
        }
        /// <summary>
        /// Inverse of jdFromDate: it runs the same shifted-year arithmetic backwards and returns {
        /// day, month, year } in that order.
        /// </summary>
        public int[] jdToDate(long jd)
        {
            long a, b, c, d, e, m, day, month, year; if (jd > 2299160)
            {// After 5/10/1582, Gregorian calendar 
                // b counts whole Gregorian centuries (146097 days per 400 years), and c is the day
                // number within that century.
                a = jd + 32044; b = INT((4 * a + 3) / 146097.0);
                c = a - INT((b * 146097) / 4.0);
            }
            else { b = 0; c = jd + 32082; }
            // Trace for 2451545: a = 2483589, b = 67, c = 36465, d = 99, e = 306 and m = 10, which
            // gives day 306 - 306 + 1 = 1.
            d = INT((4 * c + 3) / 1461.0); e = c - INT((1461 * d) / 4.0);
            m = INT((5 * e + 2) / 153.0);
            day = e - INT((153 * m + 2) / 5.0) + 1;
            // An m of 10 or 11 (January or February) wraps back to months 1 and 2, and the next
            // line adds the year that those two months belong to: 67 * 100 + 99 - 4800 + 1 = 2000.
            month = m + 3 - 12 * INT(m / 10.0);
            year = b * 100 + d - 4800 + INT(m / 10.0);
            return new int[] { Convert.ToInt32(day), Convert.ToInt32(month), Convert.ToInt32(year) };
        }
        /// <summary>
        /// Julian day at a local clock time: the day number stands for the whole date, and the
        /// clock time is added to it (callers subtract 0.5 to start the day at midnight).
        /// </summary>
        public double jdAtVST(int dd, int mm, int yy, double hour = 23, double minutes = 0, double s = 0)
        {
            // Example: (1, 1, 2000) at 22:59:59 gives 2451545 + 22/24 + 59/1440 + 59/86400 =
            // 2451545.95832.
            return jdFromDate(dd, mm, yy) + hour / 24 + minutes / (24 * 60) + s / (24 * 60 * 60);
        }
        /// <summary>
        /// Apparent solar longitude in degrees, on the J2000 epoch (day 2451545) that its
        /// coefficients belong to, as SunLongitude uses. The Floor step removes whole turns, so the
        /// result lies between 0 and 360.
        /// </summary>
        public double solarLongitude(double jd)
        {
            // T is Julian centuries of 36525 days counted from 2451545. At that day T is 0, so M =
            // 357.5291 and L0 = 280.46645 degrees.
            double T, T2; T = (jd - 2451545.0) / 36525; T2 = T * T;
            double dr = System.Math.PI / 180; double M = 357.52910 + 35999.05030 * T - 0.0001559 * T2 - 0.00000048 * T * T2;
            // DL adds sine terms in M to the mean longitude L0. The terms shrink slowly as T
            // grows.
            double L0 = 280.46645 + 36000.76983 * T + 0.0003032 * T2; double DL = (1.914600 - 0.004817 * T - 0.000014 * T2) * System.Math.Sin(dr * M);
            DL = DL + (0.019993 - 0.000101 * T) * System.Math.Sin(dr * 2 * M) + 0.000290 * System.Math.Sin(dr * 3 * M);
            // omega feeds one small periodic correction, and the constant 0.00569 is subtracted
            // with it. Together they remove between about 0.001 and 0.0105 degrees, which
            // SunLongitude leaves in.
            double L = L0 + DL; double omega = 125.04 - 1934.136 * T;
            // A negative lambda also ends up in range: -5 gives Floor(-5 / 360) = -1, so 360 is
            // added and the result is 355.
            double lambda = L - 0.00569 - 0.00478 * System.Math.Sin(omega * dr); lambda = lambda - 360.0 * Convert.ToInt32(System.Math.Floor(lambda / 360.0));
            return lambda;
        }
        /// <summary>
        /// Returns the fractional Julian day of the k-th new moon, counted from the lunation whose
        /// mean time is near 2415020.76; k may be negative for earlier moons. The mean time
        /// advances 29.53058868 days per step of k, C1 then adds periodic terms, and deltat is
        /// subtracted.
        /// </summary>
        public double NewMoon(long k)
        {
            double T, T2, T3, dr, Jd1, M, Mpr, F, C1, deltat; T = k / 1236.85;
            T2 = T * T; T3 = T2 * T; dr = System.Math.PI / 180;
            Jd1 = 2415020.75933 + 29.53058868 * k + 0.0001178 * T2 - 0.000000155 * T3;
            Jd1 = Jd1 + 0.00033 * System.Math.Sin((166.56 + 132.87 * T - 0.009173 * T2) * dr);//# Mean new moon
            // M, Mpr and F are angles in degrees that enter the sine terms of C1; dr turns them
            // into radians.
            M = 359.2242 + 29.10535608 * k - 0.0000333 * T2 - 0.00000347 * T3;
            Mpr = 306.0253 + 385.81691806 * k + 0.0107306 * T2 + 0.00001236 * T3;
            F = 21.2964 + 390.67050646 * k - 0.0016528 * T2 - 0.00000239 * T3;
            C1 = (0.1734 - 0.000393 * T) * System.Math.Sin(M * dr) + 0.0021 * System.Math.Sin(2 * dr * M);
            C1 = C1 - 0.4068 * System.Math.Sin(Mpr * dr) + 0.0161 * System.Math.Sin(dr * 2 * Mpr);
            C1 = C1 - 0.0004 * System.Math.Sin(dr * 3 * Mpr);
            C1 = C1 + 0.0104 * System.Math.Sin(dr * 2 * F) - 0.0051 * System.Math.Sin(dr * (M + Mpr));
            C1 = C1 - 0.0074 * System.Math.Sin(dr * (M - Mpr)) + 0.0004 * System.Math.Sin(dr * (2 * F + M));
            C1 = C1 - 0.0004 * System.Math.Sin(dr * (2 * F - M)) - 0.0006 * System.Math.Sin(dr * (2 * F + Mpr));
            C1 = C1 + 0.0010 * System.Math.Sin(dr * (2 * F - Mpr)) + 0.0005 * System.Math.Sin(dr * (2 * Mpr + M));
            // T below -11 means k of -13606 or less, which selects the first polynomial; later k
            // use the short one. deltat is subtracted, so a positive deltat moves the result
            // earlier.
            if (T < -11)
            {
                deltat = 0.001 + 0.000839 * T + 0.0002261 * T2 - 0.00000845 * T3 - 0.000000081 * T * T3;
            }
            else
            {
                deltat = -0.000278 + 0.000265 * T + 0.000262 * T2;
            }
            // The result is a moment, not a day; getNewMoonDay turns it into a local day number.
            return Jd1 + C1 - deltat;
        }
        // Trả lại giá trị dương
        public double SunLongitude(double jdn)
        {
            // Uses the same mean-longitude and DL terms as solarLongitude, but has no omega
            // correction and works in radians. getSunLongitude depends on the radian unit.
            double T, T2, dr, M, L0, DL, L; T = (jdn - 2451545.0) / 36525;
            T2 = T * T; dr = System.Math.PI / 180;//# degree to radian`
            M = 357.52910 + 35999.05030 * T - 0.0001559 * T2 - 0.00000048 * T * T2;
            L0 = 280.46645 + 36000.76983 * T + 0.0003032 * T2;
            DL = (1.914600 - 0.004817 * T - 0.000014 * T2) * System.Math.Sin(dr * M);
            DL = DL + (0.019993 - 0.000101 * T) * System.Math.Sin(dr * 2 * M) + 0.000290 * System.Math.Sin(dr * 3 * M);
            L = L0 + DL;
            L = L * dr;
            // Because INT floors, a negative L also lands in range: L = -0.3 gives INT(-0.048) =
            // -1, so one full turn of 2π is added.
            L = L - System.Math.PI * 2 * (INT(L / (System.Math.PI * 2))); // Normalize to (0, 2*PI)
            return L;
        }
        /// <summary>
        /// Returns which 30-degree sector, 0 to 11, the sun is in at the start of the local day
        /// that dayNumber labels.
        /// </summary>
        public long getSunLongitude(double dayNumber, long timeZone)
        {
            // dayNumber labels noon, so subtracting 0.5 reaches local midnight, and subtracting
            // timeZone/24 turns local midnight into UT. Dividing radians by π and multiplying by 6
            // counts 30-degree sectors, so 270 degrees (3π/2) gives 9.
            return INT(SunLongitude(dayNumber - 0.5 - timeZone / 24.0) / System.Math.PI * 6);
        }
        /// <summary>
        /// Adding 0.5 moves from a noon-based date to midnight-based days, and timeZone/24 shifts
        /// UT to local time before flooring. If NewMoon(k) were 2451550.26, then 2451550.26 + 0.5 +
        /// 0.29167 = 2451551.05, which floors to 2451551, 7 January 2000.
        /// </summary>
        public long getNewMoonDay(long k, long timeZone)
        { return INT(NewMoon(k) + 0.5 + timeZone / 24.0); }
        public long getLunarMonth11(long yy, long timeZone)
        {
            // Returns the local day on which lunar month 11 of Gregorian year yy begins. off is
            // the number of days from 2415021 to 31 December, and k, its count of whole 29.53-day
            // lunations, picks a new moon close to that 31 December.
            long k; double off; long nm; off = jdFromDate(31, 12, yy) - 2415021; k = INT(off / 29.530588853); nm = getNewMoonDay(k, timeZone);
            long sunLong = getSunLongitude(nm, timeZone);
            // If the sun is already in sector 9 or above (270 degrees or more) when that month
            // starts, the new moon one lunation earlier is taken instead. So month 11 is a month
            // that starts before the sun reaches sector 9.
            if (sunLong >= 9)
            {
                nm = getNewMoonDay(k - 1, timeZone);
            } return nm;
        }
        /// <summary>
        /// For a year with 13 months starting at a11, returns how many months after month 11 the
        /// leap month lies. That is the first month whose start sector equals the next month's
        /// start sector, so the sun crosses no 30-degree boundary during it.
        /// </summary>
        public long getLeapMonthOffset(double a11, long timeZone)
        {
            // Rounds a11 back to its lunation index k. The +0.5 absorbs the fractional gap between
            // day numbers and new-moon moments.
            long k, last, arc, i; k = INT((a11 - 2415021.07699869) / 29.530588853 + 0.5);
            // The counting starts at the month after month 11.
            last = 0; i = 1; // We start with the month following lunar month 11
            arc = getSunLongitude(getNewMoonDay(k + i, timeZone), timeZone);
            do
            {
                last = arc; i++; arc = getSunLongitude(getNewMoonDay(k + i, timeZone), timeZone);
            } while (!(arc == last) & i < 14);
            return i - 1;
        }
        /// <summary>
        /// Converts a Gregorian date to the text "day/month/year AL" and adds " (month N)" for a
        /// leap month. SolarLunar, GetLunarYear, GetLunarMonth and GetLunarDay repeat the same
        /// steps and differ only in what they return.
        /// </summary>
        public string Solar2Lunar(long dd, long mm, long yy = 0, long timeZone = 7)
        {
            // A yy of 0 is replaced by the current year from the system clock.
            if (yy == 0)
            { yy = DateTime.Today.Year; }
            long month, leap; double lunarDay; double dayNumber = jdFromDate(dd, mm, yy);
            // k estimates the lunation that holds the date. Trying new moon k+1 first and falling
            // back to k gives the latest of the two month starts that is not after the date.
            long k = INT((dayNumber - 2415021.07699869) / 29.530588853); double monthStart = getNewMoonDay(k + 1, timeZone);
            if (monthStart > dayNumber) { monthStart = getNewMoonDay(k, timeZone); }
            long a11 = getLunarMonth11(yy, timeZone); long b11 = a11; long lunarYear;
            // a11 is the start of month 11 of yy. If that month starts on or after the date's
            // month, the date belongs to lunar year yy, bounded by month 11 of yy-1 and month 11
            // of yy. Otherwise the date is past that month 11, so the bounds move to yy and yy+1
            // and lunarYear becomes yy+1.
            if (a11 >= monthStart)
            { lunarYear = yy; a11 = getLunarMonth11(yy - 1, timeZone); }
            else
            {
                lunarYear = yy + 1; b11 = getLunarMonth11(yy + 1, timeZone);
            }
            // lunarDay is 1 on the new-moon day itself. diff counts months since a11: n months
            // span 29n to 30n days, so dividing by 29 and flooring gives n for every month in a
            // year. For example, 59 days gives INT(2.03) = 2, and month 2 + 11 = 13 wraps to 1.
            lunarDay = dayNumber - monthStart + 1; long diff = INT((monthStart - a11) / 29.0); lunarLeap = 0; long lunarMonth = diff + 11;
            // A gap of more than 365 days between the two month-11 starts means 13 lunations
            // (about 384 days rather than about 354), so one of the months is a leap month.
            if (b11 - a11 > 365)
            {
                leap = getLeapMonthOffset(a11, timeZone);
                // Months at or after the leap offset are numbered one lower. With leap = 4, diff 3
                // and diff 4 both give 14 - 12 = 2, and diff 4 is the one flagged as the leap
                // month.
                if (diff >= leap)
                {
                    lunarMonth = diff + 10;
                    if (diff == leap) { lunarLeap = 1; }
                }
            }
            if (lunarMonth > 12) { lunarMonth -= 12; }
            // Months 11 and 12 reached with diff below 4 are the ones just after a11, before the
            // new year starts, so they belong to the previous lunar year.
            if (lunarMonth >= 11 & diff < 4) { lunarYear -= 1; } string LichAmString;
            LichAmString = lunarDay.ToString() + "/" + lunarMonth.ToString() + "/" + lunarYear.ToString() + " AL";
            if (lunarLeap == 1)
            {
                LichAmString = LichAmString + " (" + lunarMonth.ToString() + " N)";
            } return LichAmString;
        }
        /// <summary>
        /// Same conversion as Solar2Lunar, returned as numbers instead of text.
        /// </summary>
        public int[] SolarLunar(long dd, long mm, long yy = 0, long timeZone = 7)
        {
            if (yy == 0)
            { yy = DateTime.Today.Year; }
            long month, leap; double lunarDay; double dayNumber = jdFromDate(dd, mm, yy);
            long k = INT((dayNumber - 2415021.07699869) / 29.530588853); double monthStart = getNewMoonDay(k + 1, timeZone);
            if (monthStart > dayNumber) { monthStart = getNewMoonDay(k, timeZone); }
            long a11 = getLunarMonth11(yy, timeZone); long b11 = a11; long lunarYear;
            if (a11 >= monthStart)
            { lunarYear = yy; a11 = getLunarMonth11(yy - 1, timeZone); }
            else
            {
                lunarYear = yy + 1; b11 = getLunarMonth11(yy + 1, timeZone);
            }
            lunarDay = dayNumber - monthStart + 1; long diff = INT((monthStart - a11) / 29.0); lunarLeap = 0; long lunarMonth = diff + 11;
            if (b11 - a11 > 365)
            {
                leap = getLeapMonthOffset(a11, timeZone);
                if (diff >= leap)
                {
                    lunarMonth = diff + 10;
                    if (diff == leap) { lunarLeap = 1; }
                }
            }
            if (lunarMonth > 12) { lunarMonth -= 12; }
            if (lunarMonth >= 11 & diff < 4) { lunarYear -= 1; }
            // The order is year, month, day, the reverse of the day, month, year that Lunar2Solar
            // returns.
            return new int[] { Convert.ToInt32(lunarYear), Convert.ToInt32(lunarMonth), Convert.ToInt32(lunarDay) };
        }
        /// <summary>
        /// Inverse of SolarLunar: it finds the month 11 that opens the lunar year, counts months
        /// from it, and returns jdToDate's { day, month, year }. Asking for a leap month that the
        /// year does not have returns an array of four zeros.
        /// </summary>
        public int[] Lunar2Solar(long lunarDay, long lunarMonth, long lunarYear = 0, long lunarLeap = 0, long timeZone = 7)
        {
            if (lunarYear == 0)
            { lunarYear = DateTime.Today.Year; }
            // Months 1 to 10 are counted from month 11 of lunarYear - 1. Months 11 and 12 are
            // counted from month 11 of lunarYear.
            long k, a11, b11, off, leapOff, leapMonth, monthStart; if (lunarMonth < 11)
            {
                a11 = getLunarMonth11(lunarYear - 1, timeZone); b11 = getLunarMonth11(lunarYear, timeZone);
            }
            else
            {
                a11 = getLunarMonth11(lunarYear, timeZone); b11 = getLunarMonth11(lunarYear + 1, timeZone);
            }
            // k is the lunation index of a11, rounded. off is the count of months after month 11:
            // month 11 gives 0, and month 1 gives -10, which the next step wraps to 2.
            k = INT(0.5 + (a11 - 2415021.07699869) / 29.530588853); off = lunarMonth - 11;
            if (off < 0)
            {
                off += 12;
            }
            if (b11 - a11 > 365)
            {
                // leapOff counts from month 11, so the leap month's number is leapOff - 2 wrapped
                // into 1 to 12. leapOff 4 gives month 2, and leapOff 1 gives -1 + 12 = 11.
                leapOff = getLeapMonthOffset(a11, timeZone); leapMonth = leapOff - 2; if (leapMonth < 0)
                {
                    leapMonth += 12;
                } if (lunarLeap != 0 & lunarMonth != leapMonth)
                {
                    return new int[4];
                }
                else if (lunarLeap != 0 | off >= leapOff)
                {
                    // The leap month and every month after it move one lunation later. With
                    // leapOff 4, ordinary month 2 stays at off 3, leap month 2 becomes 4, and
                    // month 3 (off 4) becomes 5.
                    off += 1;
                }
            }
            // monthStart is the local day number of the month's first day, so lunarDay 1 maps to
            // the new-moon day.
            monthStart = getNewMoonDay(k + off, timeZone); return jdToDate(monthStart + lunarDay - 1);
        }

        /// <summary>
        /// Same steps as Solar2Lunar but returns only the lunar year number; it still rewrites
        /// lunarLeap.
        /// </summary>
        public long GetLunarYear(long dd, long mm, long yy = 0, long timeZone = 7)
        {
            if (yy == 0)
            { yy = DateTime.Today.Year; }
            long month, leap; double lunarDay; double dayNumber = jdFromDate(dd, mm, yy);
            long k = INT((dayNumber - 2415021.07699869) / 29.530588853); double monthStart = getNewMoonDay(k + 1, timeZone);
            if (monthStart > dayNumber) { monthStart = getNewMoonDay(k, timeZone); }
            long a11 = getLunarMonth11(yy, timeZone); long b11 = a11; long lunarYear;
            if (a11 >= monthStart)
            { lunarYear = yy; a11 = getLunarMonth11(yy - 1, timeZone); }
            else
            {
                lunarYear = yy + 1; b11 = getLunarMonth11(yy + 1, timeZone);
            }
            long diff = INT((monthStart - a11) / 29.0);
            lunarLeap = 0; long lunarMonth = diff + 11;
            if (b11 - a11 > 365)
            {
                leap = getLeapMonthOffset(a11, timeZone);
                if (diff >= leap)
                {
                    lunarMonth = diff + 10;
                    if (diff == leap) { lunarLeap = 1; }
                }
            }
            if (lunarMonth > 12) { lunarMonth -= 12; }
            if (lunarMonth >= 11 & diff < 4) { lunarYear -= 1; }
            return lunarYear;
        }
        /// <summary>
        /// Returns only the month number, 1 to 12. A leap month gets the same number as the month
        /// before it, and only lunarLeap tells them apart.
        /// </summary>
        public long GetLunarMonth(long dd, long mm, long yy = 0, long timeZone = 7)
        {
            if (yy == 0)
            { yy = DateTime.Today.Year; }
            long month, leap; double lunarDay; double dayNumber = jdFromDate(dd, mm, yy);
            long k = INT((dayNumber - 2415021.07699869) / 29.530588853); double monthStart = getNewMoonDay(k + 1, timeZone);
            if (monthStart > dayNumber) { monthStart = getNewMoonDay(k, timeZone); }
            long a11 = getLunarMonth11(yy, timeZone); long b11 = a11; long lunarYear;
            if (a11 >= monthStart)
            { lunarYear = yy; a11 = getLunarMonth11(yy - 1, timeZone); }
            else
            {
                lunarYear = yy + 1; b11 = getLunarMonth11(yy + 1, timeZone);
            }
            lunarDay = dayNumber - monthStart + 1; long diff = INT((monthStart - a11) / 29.0); lunarLeap = 0; long lunarMonth = diff + 11;
            if (b11 - a11 > 365)
            {
                leap = getLeapMonthOffset(a11, timeZone);
                if (diff >= leap)
                {
                    lunarMonth = diff + 10;
                    if (diff == leap) { lunarLeap = 1; }
                }
            }
            if (lunarMonth > 12) { lunarMonth -= 12; }
            if (lunarMonth >= 11 & diff < 4) { lunarYear -= 1; } return lunarMonth;
        }
        /// <summary>
        /// Returns only the lunar day, 1 to 30, counted from the month's new-moon day.
        /// </summary>
        public long GetLunarDay(long dd, long mm, long yy = 0, long timeZone = 7)
        {
            if (yy == 0)
            { yy = DateTime.Today.Year; }
            long month, leap; long lunarDay; double dayNumber = jdFromDate(dd, mm, yy);
            long k = INT((dayNumber - 2415021.07699869) / 29.530588853); double monthStart = getNewMoonDay(k + 1, timeZone);
            if (monthStart > dayNumber) { monthStart = getNewMoonDay(k, timeZone); }
            long a11 = getLunarMonth11(yy, timeZone); long b11 = a11; long lunarYear;
            if (a11 >= monthStart)
            { lunarYear = yy; a11 = getLunarMonth11(yy - 1, timeZone); }
            else
            {
                lunarYear = yy + 1; b11 = getLunarMonth11(yy + 1, timeZone);
            }
            lunarDay = Convert.ToInt32(dayNumber - monthStart + 1); long diff = INT((monthStart - a11) / 29.0); lunarLeap = 0; long lunarMonth = diff + 11;
            if (b11 - a11 > 365)
            {
                leap = getLeapMonthOffset(a11, timeZone);
                if (diff >= leap)
                {
                    lunarMonth = diff + 10;
                    if (diff == leap) { lunarLeap = 1; }
                }
            }
            if (lunarMonth > 12) { lunarMonth -= 12; }
            if (lunarMonth >= 11 & diff < 4) { lunarYear -= 1; }
            return lunarDay;
        }
        /// <summary>
        /// Returns the stem and branch names for one part, chosen by dieukien: "nam", "thang",
        /// "ngay" or "gio". Any other value joins two empty parts and returns a single space.
        /// </summary>
        public string Getcanchi(int d, int m, int y, int h = 22, int timeZone = 7, string dieukien = "nam")
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            string[] ThangChi = new string[] { "", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi", "Tý", "Sửu" };
            // canNam, the lunar year from a full conversion, feeds the month stem in the "thang"
            // case.
            int canNam = Convert.ToInt32(GetLunarYear(d, m, y, timeZone));
            int thangTrongNam = Convert.ToInt32(GetLunarMonth(d, m, y, timeZone));
            string StrCan = ""; string StrChi = ""; string canchi = ""; string gio;
            switch (dieukien)
            {
                case "nam":
                    // Year names come from the Gregorian y as given: 2024 gives Can[0] "Giáp" and
                    // Chi[4] "Thìn".
                    StrCan = Can[(y + 6) % 10];
                    StrChi = Chi[(y + 8) % 12];
                    break;
                case "thang":
                    int a = Convert.ToInt32(GetLunarMonth(d, m, y, timeZone));
                    // The month stem advances 12 places per year over 10 stems. For lunar year
                    // 2024, month 1 gives (24288 + 1 + 3) % 10 = 2, which is Can[2] "Bính", with
                    // Chi[2] "Dần"; month 11 gives Chi[0].
                    StrCan = Can[(((canNam * 12) + a + 3) % 10)];
                    StrChi = Chi[(a + 1) % 12];
                    break;
                case "ngay":
                    // Day names come straight from the day number: 2451545 (1 January 2000) gives
                    // Can[4] "Mậu" and Chi[6] "Ngọ".
                    StrCan = Can[((Convert.ToInt32(jdFromDate(d, m, y)) + 9) % 10)];
                    StrChi = Chi[(Convert.ToInt32(jdFromDate(d, m, y)) + 1) % 12];
                    break;
                case "gio":
                    gio = "";
                    int i1 = 0; long s1;
                    // Each two-hour block maps to a value from 1 to 12, with 23 and 0 sharing
                    // block 1. Any other h leaves i1 at 0.
                    if (h == 23 | h == 0) { i1 = 1; } else if (h == 1 | h == 2) { i1 = 2; }
                    else if (h == 3 | h == 4) { i1 = 3; } else if (h == 5 | h == 6) { i1 = 4; }
                    else if (h == 7 | h == 8) { i1 = 5; } else if (h == 9 | h == 10) { i1 = 6; }
                    else if (h == 11 | h == 12) { i1 = 7; } else if (h == 13 | h == 14) { i1 = 8; }
                    else if (h == 15 | h == 16) { i1 = 9; } else if (h == 17 | h == 18) { i1 = 10; }
                    else if (h == 19 | h == 20) { i1 = 11; } else if (h == 21 | h == 22) { i1 = 12; }
                    // Twelve blocks per day over ten day stems make a 60-step cycle, and the
                    // hour's place depends only on the day's stem. For day stem 4 and h = 0, 12 *
                    // 4 + 1 = 49, "Nhâm Tý". An hour of 23 uses the same date as 0.
                    long lt1 = 12 * ((Convert.ToInt32(jdFromDate(d, m, y)) + 9) % 10) + i1;
                    s1 = lt1 % 60; if (s1 > 60) { s1 = s1 - 60; }
                    // Maps 1 to 60 onto the combined names. A value of 0 comes from lt1 = 60 and
                    // gets the sixtieth name.
                    if (s1 == 1) { gio = "Giáp Tý"; } else if (s1 == 2) { gio = "Ất Sửu"; }
                    else if (s1 == 3) { gio = "Bính Dần"; } else if (s1 == 4) { gio = "Đinh Mão"; }
                    else if (s1 == 5) { gio = "Mậu Thìn"; } else if (s1 == 6) { gio = "Kỷ Tỵ"; }
                    else if (s1 == 7) { gio = "Canh Ngọ"; } else if (s1 == 8) { gio = "Tân Mùi"; }
                    else if (s1 == 9) { gio = "Nhâm Thân"; } else if (s1 == 10) { gio = "Quý Dậu"; }
                    else if (s1 == 11) { gio = "Giáp Tuất"; } else if (s1 == 12) { gio = "Ất Hợi"; }
                    else if (s1 == 13) { gio = "Bính Tý"; } else if (s1 == 14) { gio = "Đinh Sửu"; }
                    else if (s1 == 15) { gio = "Mậu Dần"; } else if (s1 == 16) { gio = "Kỷ Mão"; }
                    else if (s1 == 17) { gio = "Canh Thìn"; } else if (s1 == 18) { gio = "Tân Tỵ"; }
                    else if (s1 == 19) { gio = "Nhâm Ngọ"; } else if (s1 == 20) { gio = "Quý Mùi"; }
                    else if (s1 == 21) { gio = "Giáp Thân"; } else if (s1 == 22) { gio = "Ất Dậu"; }
                    else if (s1 == 23) { gio = "Bính Tuất"; } else if (s1 == 24) { gio = "Đinh Hợi"; }
                    else if (s1 == 25) { gio = "Mậu Tý"; } else if (s1 == 26) { gio = "Kỷ Sửu"; }
                    else if (s1 == 27) { gio = "Canh Dần"; } else if (s1 == 28) { gio = "Tân Mão"; }
                    else if (s1 == 29) { gio = "Nhâm Thìn"; } else if (s1 == 30) { gio = "Quý Tỵ"; }
                    else if (s1 == 31) { gio = "Giáp Ngọ"; } else if (s1 == 32) { gio = "Ất Mùi"; }
                    else if (s1 == 33) { gio = "Bính Thân"; } else if (s1 == 34) { gio = "Đinh Dậu"; }
                    else if (s1 == 35) { gio = "Mậu Tuất"; } else if (s1 == 36) { gio = "Kỷ Hợi"; }
                    else if (s1 == 37) { gio = "Canh Tý"; } else if (s1 == 38) { gio = "Tân Sửu"; }
                    else if (s1 == 39) { gio = "Nhâm Dần"; } else if (s1 == 40) { gio = "Quý Mão"; }
                    else if (s1 == 41) { gio = "Giáp Thìn"; } else if (s1 == 42) { gio = "Ất Tỵ"; }
                    else if (s1 == 43) { gio = "Bính Ngọ"; } else if (s1 == 44) { gio = "Đinh Mùi"; }
                    else if (s1 == 45) { gio = "Mậu Thân"; } else if (s1 == 46) { gio = "Kỷ Dậu"; }
                    else if (s1 == 47) { gio = "Canh Tuất"; } else if (s1 == 48) { gio = "Tân Hợi"; }
                    else if (s1 == 49) { gio = "Nhâm Tý"; } else if (s1 == 50) { gio = "Quý Sửu"; }
                    else if (s1 == 51) { gio = "Giáp Dần"; } else if (s1 == 52) { gio = "Ất Mão"; }
                    else if (s1 == 53) { gio = "Bính Thìn"; } else if (s1 == 54) { gio = "Đinh Tỵ"; }
                    else if (s1 == 55) { gio = "Mậu Ngọ"; } else if (s1 == 56) { gio = "Kỷ Mùi"; }
                    else if (s1 == 57) { gio = "Canh Thân"; } else if (s1 == 58) { gio = "Tân Dậu"; }
                    else if (s1 == 59) { gio = "Nhâm Tuất"; } else if (s1 == 60) { gio = "Quý Hợi"; }
                    else if (s1 == 0) { gio = "Quý Hợi"; }
                    StrCan = gio;
                    break;
            }

            // For "gio", StrCan already holds the combined name, so no branch is appended.
            if (dieukien == "gio") { canchi = StrCan; } else { canchi = StrCan + " " + StrChi; }
            return canchi;
        }

        /// <summary>
        /// Stem-only form of Getcanchi with the same per-part formulas. For "gio" it returns the
        /// full combined hour name, and for any unknown dieukien it returns an empty string.
        /// </summary>
        public string Getcan(int d, int m, int y, int h = 23, int timeZone = 7, string dieukien = "nam")
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            string[] ThangChi = new string[] { "", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi", "Tý", "Sửu" };
            int canNam = Convert.ToInt32(GetLunarYear(d, m, y, timeZone));
            string StrCan = ""; string StrChi = ""; string canchi = ""; string gio;
            switch (dieukien)
            {
                case "nam":
                    StrCan = Can[(y + 6) % 10];
                    break;
                case "thang":
                    int a = Convert.ToInt32(GetLunarMonth(d, m, y, timeZone));
                    StrCan = Can[(((canNam * 12) + a + 3) % 10)];
                    break;
                case "ngay":
                    StrCan = Can[((Convert.ToInt32(jdFromDate(d, m, y)) + 9) % 10)];
                    break;
                case "gio":
                    gio = "";
                    int i1 = 0; long s1;
                    if (h == 23 | h == 0) { i1 = 1; } else if (h == 1 | h == 2) { i1 = 2; }
                    else if (h == 3 | h == 4) { i1 = 3; } else if (h == 5 | h == 6) { i1 = 4; }
                    else if (h == 7 | h == 8) { i1 = 5; } else if (h == 9 | h == 10) { i1 = 6; }
                    else if (h == 11 | h == 12) { i1 = 7; } else if (h == 13 | h == 14) { i1 = 8; }
                    else if (h == 15 | h == 16) { i1 = 9; } else if (h == 17 | h == 18) { i1 = 10; }
                    else if (h == 19 | h == 20) { i1 = 11; } else if (h == 21 | h == 22) { i1 = 12; }
                    long lt1 = 12 * ((Convert.ToInt32(jdFromDate(d, m, y)) + 9) % 10) + i1;
                    s1 = lt1 % 60; if (s1 > 60) { s1 = s1 - 60; }
                    if (s1 == 1) { gio = "Giáp Tý"; } else if (s1 == 2) { gio = "Ất Sửu"; }
                    else if (s1 == 3) { gio = "Bính Dần"; } else if (s1 == 4) { gio = "Đinh Mão"; }
                    else if (s1 == 5) { gio = "Mậu Thìn"; } else if (s1 == 6) { gio = "Kỷ Tỵ"; }
                    else if (s1 == 7) { gio = "Canh Ngọ"; } else if (s1 == 8) { gio = "Tân Mùi"; }
                    else if (s1 == 9) { gio = "Nhâm Thân"; } else if (s1 == 10) { gio = "Quý Dậu"; }
                    else if (s1 == 11) { gio = "Giáp Tuất"; } else if (s1 == 12) { gio = "Ất Hợi"; }
                    else if (s1 == 13) { gio = "Bính Tý"; } else if (s1 == 14) { gio = "Đinh Sửu"; }
                    else if (s1 == 15) { gio = "Mậu Dần"; } else if (s1 == 16) { gio = "Kỷ Mão"; }
                    else if (s1 == 17) { gio = "Canh Thìn"; } else if (s1 == 18) { gio = "Tân Tỵ"; }
                    else if (s1 == 19) { gio = "Nhâm Ngọ"; } else if (s1 == 20) { gio = "Quý Mùi"; }
                    else if (s1 == 21) { gio = "Giáp Thân"; } else if (s1 == 22) { gio = "Ất Dậu"; }
                    else if (s1 == 23) { gio = "Bính Tuất"; } else if (s1 == 24) { gio = "Đinh Hợi"; }
                    else if (s1 == 25) { gio = "Mậu Tý"; } else if (s1 == 26) { gio = "Kỷ Sửu"; }
                    else if (s1 == 27) { gio = "Canh Dần"; } else if (s1 == 28) { gio = "Tân Mão"; }
                    else if (s1 == 29) { gio = "Nhâm Thìn"; } else if (s1 == 30) { gio = "Quý Tỵ"; }
                    else if (s1 == 31) { gio = "Giáp Ngọ"; } else if (s1 == 32) { gio = "Ất Mùi"; }
                    else if (s1 == 33) { gio = "Bính Thân"; } else if (s1 == 34) { gio = "Đinh Dậu"; }
                    else if (s1 == 35) { gio = "Mậu Tuất"; } else if (s1 == 36) { gio = "Kỷ Hợi"; }
                    else if (s1 == 37) { gio = "Canh Tý"; } else if (s1 == 38) { gio = "Tân Sửu"; }
                    else if (s1 == 39) { gio = "Nhâm Dần"; } else if (s1 == 40) { gio = "Quý Mão"; }
                    else if (s1 == 41) { gio = "Giáp Thìn"; } else if (s1 == 42) { gio = "Ất Tỵ"; }
                    else if (s1 == 43) { gio = "Bính Ngọ"; } else if (s1 == 44) { gio = "Đinh Mùi"; }
                    else if (s1 == 45) { gio = "Mậu Thân"; } else if (s1 == 46) { gio = "Kỷ Dậu"; }
                    else if (s1 == 47) { gio = "Canh Tuất"; } else if (s1 == 48) { gio = "Tân Hợi"; }
                    else if (s1 == 49) { gio = "Nhâm Tý"; } else if (s1 == 50) { gio = "Quý Sửu"; }
                    else if (s1 == 51) { gio = "Giáp Dần"; } else if (s1 == 52) { gio = "Ất Mão"; }
                    else if (s1 == 53) { gio = "Bính Thìn"; } else if (s1 == 54) { gio = "Đinh Tỵ"; }
                    else if (s1 == 55) { gio = "Mậu Ngọ"; } else if (s1 == 56) { gio = "Kỷ Mùi"; }
                    else if (s1 == 57) { gio = "Canh Thân"; } else if (s1 == 58) { gio = "Tân Dậu"; }
                    else if (s1 == 59) { gio = "Nhâm Tuất"; } else if (s1 == 60) { gio = "Quý Hợi"; }
                    else if (s1 == 0) { gio = "Quý Hợi"; }
                    StrCan = gio;
                    break;
            }

            if (dieukien == "gio") { canchi = StrCan; } else { canchi = StrCan; }
            return canchi;
        }
        /// <summary>
        /// Branch-only form of Getcanchi. For "gio" it still returns the full combined hour name,
        /// because that case fills StrCan, and for an unknown dieukien it returns an empty string.
        /// </summary>
        public string Getchi(int d, int m, int y, int h = 23, int timeZone = 7, string dieukien = "nam")
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            string[] ThangChi = new string[] { "", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi", "Tý", "Sửu" };
            int canNam = Convert.ToInt32(GetLunarYear(d, m, y, timeZone));
            string StrCan = ""; string StrChi = ""; string canchi = ""; string gio;
            switch (dieukien)
            {
                case "nam":
                    StrChi = Chi[(y + 8) % 12];
                    break;
                case "thang":
                    int a = Convert.ToInt32(GetLunarMonth(d, m, y, timeZone));
                    StrChi = Chi[(a + 1) % 12];
                    break;
                case "ngay":
                    StrChi = Chi[(Convert.ToInt32(jdFromDate(d, m, y)) + 1) % 12];
                    break;
                case "gio":
                    gio = "";
                    int i1 = 0; long s1;
                    if (h == 23 | h == 0) { i1 = 1; } else if (h == 1 | h == 2) { i1 = 2; }
                    else if (h == 3 | h == 4) { i1 = 3; } else if (h == 5 | h == 6) { i1 = 4; }
                    else if (h == 7 | h == 8) { i1 = 5; } else if (h == 9 | h == 10) { i1 = 6; }
                    else if (h == 11 | h == 12) { i1 = 7; } else if (h == 13 | h == 14) { i1 = 8; }
                    else if (h == 15 | h == 16) { i1 = 9; } else if (h == 17 | h == 18) { i1 = 10; }
                    else if (h == 19 | h == 20) { i1 = 11; } else if (h == 21 | h == 22) { i1 = 12; }
                    long lt1 = 12 * ((Convert.ToInt32(jdFromDate(d, m, y)) + 9) % 10) + i1;
                    s1 = lt1 % 60; if (s1 > 60) { s1 = s1 - 60; }
                    if (s1 == 1) { gio = "Giáp Tý"; } else if (s1 == 2) { gio = "Ất Sửu"; }
                    else if (s1 == 3) { gio = "Bính Dần"; } else if (s1 == 4) { gio = "Đinh Mão"; }
                    else if (s1 == 5) { gio = "Mậu Thìn"; } else if (s1 == 6) { gio = "Kỷ Tỵ"; }
                    else if (s1 == 7) { gio = "Canh Ngọ"; } else if (s1 == 8) { gio = "Tân Mùi"; }
                    else if (s1 == 9) { gio = "Nhâm Thân"; } else if (s1 == 10) { gio = "Quý Dậu"; }
                    else if (s1 == 11) { gio = "Giáp Tuất"; } else if (s1 == 12) { gio = "Ất Hợi"; }
                    else if (s1 == 13) { gio = "Bính Tý"; } else if (s1 == 14) { gio = "Đinh Sửu"; }
                    else if (s1 == 15) { gio = "Mậu Dần"; } else if (s1 == 16) { gio = "Kỷ Mão"; }
                    else if (s1 == 17) { gio = "Canh Thìn"; } else if (s1 == 18) { gio = "Tân Tỵ"; }
                    else if (s1 == 19) { gio = "Nhâm Ngọ"; } else if (s1 == 20) { gio = "Quý Mùi"; }
                    else if (s1 == 21) { gio = "Giáp Thân"; } else if (s1 == 22) { gio = "Ất Dậu"; }
                    else if (s1 == 23) { gio = "Bính Tuất"; } else if (s1 == 24) { gio = "Đinh Hợi"; }
                    else if (s1 == 25) { gio = "Mậu Tý"; } else if (s1 == 26) { gio = "Kỷ Sửu"; }
                    else if (s1 == 27) { gio = "Canh Dần"; } else if (s1 == 28) { gio = "Tân Mão"; }
                    else if (s1 == 29) { gio = "Nhâm Thìn"; } else if (s1 == 30) { gio = "Quý Tỵ"; }
                    else if (s1 == 31) { gio = "Giáp Ngọ"; } else if (s1 == 32) { gio = "Ất Mùi"; }
                    else if (s1 == 33) { gio = "Bính Thân"; } else if (s1 == 34) { gio = "Đinh Dậu"; }
                    else if (s1 == 35) { gio = "Mậu Tuất"; } else if (s1 == 36) { gio = "Kỷ Hợi"; }
                    else if (s1 == 37) { gio = "Canh Tý"; } else if (s1 == 38) { gio = "Tân Sửu"; }
                    else if (s1 == 39) { gio = "Nhâm Dần"; } else if (s1 == 40) { gio = "Quý Mão"; }
                    else if (s1 == 41) { gio = "Giáp Thìn"; } else if (s1 == 42) { gio = "Ất Tỵ"; }
                    else if (s1 == 43) { gio = "Bính Ngọ"; } else if (s1 == 44) { gio = "Đinh Mùi"; }
                    else if (s1 == 45) { gio = "Mậu Thân"; } else if (s1 == 46) { gio = "Kỷ Dậu"; }
                    else if (s1 == 47) { gio = "Canh Tuất"; } else if (s1 == 48) { gio = "Tân Hợi"; }
                    else if (s1 == 49) { gio = "Nhâm Tý"; } else if (s1 == 50) { gio = "Quý Sửu"; }
                    else if (s1 == 51) { gio = "Giáp Dần"; } else if (s1 == 52) { gio = "Ất Mão"; }
                    else if (s1 == 53) { gio = "Bính Thìn"; } else if (s1 == 54) { gio = "Đinh Tỵ"; }
                    else if (s1 == 55) { gio = "Mậu Ngọ"; } else if (s1 == 56) { gio = "Kỷ Mùi"; }
                    else if (s1 == 57) { gio = "Canh Thân"; } else if (s1 == 58) { gio = "Tân Dậu"; }
                    else if (s1 == 59) { gio = "Nhâm Tuất"; } else if (s1 == 60) { gio = "Quý Hợi"; }
                    else if (s1 == 0) { gio = "Quý Hợi"; }
                    StrCan = gio;
                    break;
            }

            if (dieukien == "gio") { canchi = StrCan; } else { canchi = StrChi; }
            return canchi;
        }
        /// <summary>
        /// Gives a month name from the month number m and the year number y, using the same
        /// formulas as Getcanchi's "thang" case. Callers pass the band-based month here, so the
        /// name can differ from the lunar month's name.
        /// </summary>
        public string Canchithangtk(int d, int m, int y, int h = 23, int timeZone = 7)
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            string StrCan; string StrChi;
            // Example: y = 2024 and m = 12 give (24288 + 15) % 10 = 3, "Đinh", and Chi[13 % 12 =
            // 1], "Sửu".
            StrCan = Can[((y * 12) + m + 3) % 10];
            StrChi = Chi[(m + 1) % 12];
            return StrCan + " " + StrChi;
        }
        /// <summary>
        /// Returns the index, 0 to 23, of the 15-degree band that holds the sun's longitude at the
        /// local time dd/mm/yy h:m:s. Band j covers 15j up to 15j + 15 degrees, so 318.4 degrees
        /// gives 21. GetTietkhi maps the same index to a name.
        /// </summary>
        public int Gettietkhi1(int dd, int mm, int yy, int h = 22, int m = 59, int s = 59, int timeZone = 7)
        {
            string[] tietkhi = new string[] { "Xuân phân", "Thanh minh", "Cốc vũ", "Lập hạ", "Tiểu mãn", "Mang chủng", "Hạ chí", "Tiểu thử", "Đại thử", "Lập thu", "Xử thử", "Bạch lộ", "Thu phân", "Hàn lộ", "Sương giáng", "Lập đông", "Tiểu tuyết", "Đại tuyết", "Đông chí", "Tiểu hàn", "Đại hàn", "Lập xuân", "Vũ thuỷ", "Kinh trập" };
            // solarLongitude works in degrees, so t lines up directly with the 15° bands below.
            double jdn; jdn = jdAtVST(dd, mm, yy, h, m, s); double t; t = solarLongitude(jdn - 0.5 - timeZone / 24.0);
            int j = 0; tk = false;
            if (t == 0 & t < 15) { j = 0; tk = true; }
            if (t >= 15 & t < 30) { j = 1; tk = true; }
            if (t >= 30 & t < 45) { j = 2; tk = true; }
            if (t >= 45 & t < 60) { j = 3; tk = true; }
            if (t >= 60 & t < 75) { j = 4; tk = true; }
            if (t >= 75 & t < 90) { j = 5; tk = true; }
            if (t >= 90 & t < 105) { j = 6; tk = true; }
            if (t >= 105 & t < 120) { j = 7; tk = true; }
            if (t >= 120 & t < 135) { j = 8; tk = true; }
            if (t >= 135 & t < 150) { j = 9; tk = true; }
            if (t >= 150 & t < 165) { j = 10; tk = true; }
            if (t >= 165 & t < 180) { j = 11; tk = true; }
            if (t >= 180 & t < 195) { j = 12; tk = true; }
            if (t >= 195 & t < 210) { j = 13; tk = true; }
            if (t >= 210 & t < 225) { j = 14; tk = true; }
            if (t >= 225 & t < 240) { j = 15; tk = true; }
            if (t >= 240 & t < 255) { j = 16; tk = true; }
            if (t >= 255 & t < 270) { j = 17; tk = true; }
            if (t >= 270 & t < 285) { j = 18; tk = true; }
            if (t >= 285 & t < 300) { j = 19; tk = true; }
            if (t >= 300 & t < 315) { j = 20; tk = true; }
            if (t >= 315 & t < 330) { j = 21; tk = true; }
            if (t >= 330 & t < 345) { j = 22; tk = true; }
            if (t >= 345 & t < 360) { j = 23; tk = true; }
            return j;
        }
        /// <summary>
        /// Returns the name of the band found by the same tests as Gettietkhi1. Array order starts
        /// at 0 degrees, so index 18 is "Đông chí" at 270 degrees and index 21 is "Lập xuân" at
        /// 315.
        /// </summary>
        public string GetTietkhi(int dd, int mm, int yy, int h = 22, int m = 59, int s = 59, int timeZone = 7)
        {
            string[] tietkhi = new string[] { "Xuân phân", "Thanh minh", "Cốc vũ", "Lập hạ", "Tiểu mãn", "Mang chủng", "Hạ chí", "Tiểu thử", "Đại thử", "Lập thu", "Xử thử", "Bạch lộ", "Thu phân", "Hàn lộ", "Sương giáng", "Lập đông", "Tiểu tuyết", "Đại tuyết", "Đông chí", "Tiểu hàn", "Đại hàn", "Lập xuân", "Vũ thuỷ", "Kinh trập" };
            // Example: 1 January 2000 at 22:59:59 with timeZone 7 gives jdAtVST 2451545.95832.
            // Minus 0.5 and 7/24 leaves 2451545.16665, which is 15:59:59 UT that day (the day
            // starts at 2451544.5 UT), the same moment as the local clock.
            double jdn; jdn = jdAtVST(dd, mm, yy, h, m, s); double t; t = solarLongitude(jdn - 0.5 - timeZone / 24.0);
            int j = 0; tk = false;
            if (t == 0 & t < 15) { j = 0; } if (t >= 15 & t < 30)
            { j = 1; tk = true; }
            if (t >= 30 & t < 45)
            { j = 2; }
            if (t >= 45 & t < 60)
            { j = 3; tk = true; }
            if (t >= 60 & t < 75)
            { j = 4; }
            if (t >= 75 & t < 90)
            { j = 5; tk = true; }
            if (t >= 90 & t < 105)
            { j = 6; }
            if (t >= 105 & t < 120)
            { j = 7; tk = true; }
            if (t >= 120 & t < 135)
            { j = 8; }
            if (t >= 135 & t < 150)
            { j = 9; tk = true; }
            if (t >= 150 & t < 165)
            { j = 10; }
            if (t >= 165 & t < 180)
            { j = 11; tk = true; }
            if (t >= 180 & t < 195)
            { j = 12; }
            if (t >= 195 & t < 210)
            { j = 13; tk = true; }
            if (t >= 210 & t < 225)
            { j = 14; }
            if (t >= 225 & t < 240)
            { j = 15; tk = true; }
            if (t >= 240 & t < 255)
            { j = 16; }
            if (t >= 255 & t < 270)
            { j = 17; tk = true; }
            if (t >= 270 & t < 285)
            { j = 18; }
            if (t >= 285 & t < 300)
            { j = 19; tk = true; }
            if (t >= 300 & t < 315)
            { j = 20; }
            if (t >= 315 & t < 330)
            { j = 21; tk = true; }
            if (t >= 330 & t < 345)
            { j = 22; }
            if (t >= 345 & t < 360)
            { j = 23; tk = true; }
            return tietkhi[j];
        }

        /// <summary>
        /// True when the sun's longitude at the given local time lies in an odd-numbered band
        /// (15-30, 45-60 and so on up to 345-360). Getngaygiaolenh and Getgiogiaolenh scan forward
        /// for the first time this becomes true.
        /// </summary>
        public bool Getstarttk(int dd, int mm, int yy, int h = 22, int m = 59, int s = 59, int timeZone = 7)
        {
            double jdn; jdn = jdAtVST(dd, mm, yy, h, m, s); double t; t = solarLongitude(jdn - 0.5 - timeZone / 24.0);
            bool j = false;
            if (t >= 15 & t < 30) { j = true; }
            else if (t >= 45 & t < 60) { j = true; }
            else if (t >= 75 & t < 90) { j = true; }
            else if (t >= 105 & t < 120) { j = true; }
            else if (t >= 135 & t < 150) { j = true; }
            else if (t >= 165 & t < 180) { j = true; }
            else if (t >= 195 & t < 210) { j = true; }
            else if (t >= 225 & t < 240) { j = true; }
            else if (t >= 255 & t < 270) { j = true; }
            else if (t >= 285 & t < 300) { j = true; }
            else if (t >= 315 & t < 330) { j = true; }
            else if (t >= 345 & t < 360) { j = true; }
            return j;
        }

        /// <summary>
        /// Narrower test: true only in the first degree of each odd band, which the sun crosses in
        /// roughly a day.
        /// </summary>
        public bool Getstarttk1(int dd, int mm, int yy, int h = 22, int m = 59, int s = 59, int timeZone = 7)
        {
            double jdn; jdn = jdAtVST(dd, mm, yy, h, m, s); double t; t = solarLongitude(jdn - 0.5 - timeZone / 24.0);
            bool j = false;
            if (t >= 15 & t < 16) { j = true; }
            else if (t >= 45 & t < 46) { j = true; }
            else if (t >= 75 & t < 76) { j = true; }
            else if (t >= 105 & t < 106) { j = true; }
            else if (t >= 135 & t < 136) { j = true; }
            else if (t >= 165 & t < 166) { j = true; }
            else if (t >= 195 & t < 196) { j = true; }
            else if (t >= 225 & t < 226) { j = true; }
            else if (t >= 255 & t < 256) { j = true; }
            else if (t >= 285 & t < 286) { j = true; }
            else if (t >= 315 & t < 316) { j = true; }
            else if (t >= 345 & t < 346) { j = true; }
            return j;
        }

        /// <summary>
        /// Approximate start time of the month-starting solar term in month mm. It scans for the
        /// first day whose 23:59:59 falls in an odd band, then the first hour, minute and second on
        /// that day.
        /// </summary>
        public DateTime Getngaygiaolenh(int mm, int yy, int timeZone = 7)
        {
            // Each part stays 1 if its scan never finds a match.
            int ngay = 1;
            int gio = 1;
            int phut = 1;
            int giay = 1;
            try
            {
                // The day scan tests 23:59:59, so a day counts once the band has been entered by
                // the end of that day. The month's length decides how many days are tried.
                if (mm == 2 & yy % 4 == 0)
                {
                    for (int i = 1; i <= 29; i++)
                    {
                        if (Getstarttk(i, mm, yy, 23, 59, 59, timeZone))
                        {
                            ngay = i; break;
                        }
                    }
                }
                if (mm == 2 & yy % 4 != 0)
                {
                    for (int i = 1; i <= 28; i++)
                    {
                        if (Getstarttk(i, mm, yy, 23, 59, 59, timeZone))
                        {
                            ngay = i; break;
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= 31; i++)
                    {
                        if (Getstarttk(i, mm, yy, 23, 59, 59, timeZone))
                        {
                            ngay = i; break;
                        }
                    }
                }
                // On the day found, takes the first hour whose :59:59 is already inside the band.
                for (int j = 0; j < 24; j++)
                {
                    if (Getstarttk(ngay, mm, yy, j, 59, 59, timeZone))
                    { gio = j; break; }
                }

                // The minute scan and then the second scan narrow the time the same way, each
                // keeping the parts already found.
                for (int k = 0; k < 60; k++)
                {
                    if (Getstarttk(ngay, mm, yy, gio, k, 59, timeZone))
                    { phut = k; break; }
                }
                for (int k1 = 0; k1 < 60; k1++)
                {
                    if (Getstarttk(ngay, mm, yy, gio, phut, k1, timeZone))
                    { giay = k1; break; }
                }
                // If the values do not form a valid date, this constructor throws; the catch then
                // returns day 1 of the month with the hour, minute and second found so far.
                return new DateTime(yy, mm, ngay, gio, phut, giay);
            }
            catch (Exception ex) { return new DateTime(yy, mm, 1, gio, phut, giay); }
        }

        /// <summary>
        /// Start time of the month-starting solar term in the month of dd: the day it began, then
        /// its hour, minute and second. Any part not found stays at 1.
        /// </summary>
        public DateTime Getgiogiaolenh(int dd, int mm, int yy, int timeZone = 7)
        {
            // dd is only a fallback: it is replaced by the first day whose end lies in an odd
            // band, and it keeps the value passed in if no day qualifies.
            int gio = 1;
            int phut = 1;
            int giay = 1;
            for (int i = 1; i <= 31; i++)
            {
                if (Getstarttk(i, mm, yy, 23, 59, 59, timeZone))
                { dd = i; break; }
            }
            for (int j = 0; j < 24; j++)
            {
                if (Getstarttk(dd, mm, yy, j, 59, 59, timeZone))
                { gio = j; break; }
            }
            for (int k = 0; k < 60; k++)
            {
                if (Getstarttk(dd, mm, yy, gio, k, 59, timeZone))
                { phut = k; break; }
            }
            for (int k1 = 0; k1 < 60; k1++)
            {
                if (Getstarttk(dd, mm, yy, gio, phut, k1, timeZone))
                { giay = k1; break; }
            }
            // A dd past the month's length makes DateTime throw ArgumentOutOfRangeException, and
            // this method does not catch it.
            return new DateTime(yy, mm, dd, gio, phut, giay);
        }
        //Phương pháp lấy tháng âm lịch dựa vào tiết khí từ bài báo khoa học Tạp chí Toán BPJuly.1989.
        public int Getsothangtk(int dd, int mm, int yy, int h = 22, int mn = 59, int timeZone = 7)
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            // The local string tk hides the bool field of the same name; GetTietkhi still sets
            // that field as it runs.
            string tk = GetTietkhi(dd, mm, yy, h, mn, 59, timeZone);
            // m starts as the lunar month, but every name GetTietkhi can return has a case below,
            // so it is always replaced.
            int m = Convert.ToInt32(GetLunarMonth(dd, mm, yy, timeZone));
            // Month n covers bands (2n + 19) % 24 and (2n + 20) % 24, and each month starts at an
            // odd band, where Getstarttk turns true. For example, band 0, "Xuân phân", gives month
            // 2.
            switch (tk)
            {
                case "Lập xuân": case "Vũ thuỷ": m = 1; break;
                case "Kinh trập": case "Xuân phân": m = 2; break;
                case "Thanh minh": case "Cốc vũ": m = 3; break;
                case "Tiểu mãn": case "Lập hạ": m = 4; break;
                case "Mang chủng": case "Hạ chí": m = 5; break;
                case "Tiểu thử": case "Đại thử": m = 6; break;
                case "Lập thu": case "Xử thử": m = 7; break;
                case "Thu phân": case "Bạch lộ": m = 8; break;
                case "Hàn lộ": case "Sương giáng": m = 9; break;
                case "Lập đông": case "Tiểu tuyết": m = 10; break;
                case "Đông chí": case "Đại tuyết": m = 11; break;
                case "Tiểu hàn": case "Đại hàn": m = 12; break;
            }
            return m;
        }
        /// <summary>
        /// Names hour, day, month and year by the band-based month. The band at h:mn:59 fixes the
        /// month, the lunar year is adjusted at its edges, and the results go into the fields
        /// before a summary string is returned.
        /// </summary>
        public string Lichtietkhi(int dd, int mm, int yy, int h = 22, int mn = 59, int timeZone = 7)
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            string tk = this.GetTietkhi(dd, mm, yy, h, mn, 59, timeZone);
            int namAm = Convert.ToInt32(this.GetLunarYear(dd, mm, yy, timeZone));
            int thangAm = Convert.ToInt32(this.GetLunarMonth(dd, mm, yy, timeZone));
            int ngayAm = Convert.ToInt32(this.GetLunarDay(dd, mm, yy, timeZone));
            switch (tk)
            {
                case "Lập xuân": case "Vũ thuỷ":
                    // Band month 1 can begin while the lunar calendar is still in month 11 or 12
                    // of the old year, so the year moves forward one. For example, lunar 12/2023
                    // inside the "Lập xuân" band becomes month 1 of 2024.
                    if (this.GetLunarMonth(dd, mm, yy, timeZone) > 10) { namAm = namAm + 1; }
                    thangAm = 1;
                    // Each case stores the month name in canchithangtietkhi, based on the chosen
                    // month and year.
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Kinh trập": case "Xuân phân":
                    thangAm = 2;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Thanh minh": case "Cốc vũ":
                    thangAm = 3;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu mãn": case "Lập hạ": thangAm = 4;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Mang chủng": case "Hạ chí": thangAm = 5;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu thử": case "Đại thử": thangAm = 6;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Lập thu": case "Xử thử": thangAm = 7;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Thu phân": case "Bạch lộ": thangAm = 8;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Hàn lộ": case "Sương giáng": thangAm = 9;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Lập đông": case "Tiểu tuyết": thangAm = 10;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Đông chí": case "Đại tuyết": thangAm = 11;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu hàn": case "Đại hàn":
                    thangAm = 12;
                    // Mirror case: band month 12 while the lunar calendar has already reached
                    // month 1 keeps the old year.
                    if (this.GetLunarMonth(dd, mm, yy, timeZone) == 1) { namAm = namAm - 1; }
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
            }
            // The hour name follows the same 60-step rule as Getcanchi's "gio" case, using the
            // Gregorian day number.
            Gio = "";
            int i = 0; long lt;
            if (h == 23 | h == 0) { i = 1; }
            else if (h == 1 | h == 2) { i = 2; }
            else if (h == 3 | h == 4) { i = 3; }
            else if (h == 5 | h == 6) { i = 4; }
            else if (h == 7 | h == 8) { i = 5; }
            else if (h == 9 | h == 10) { i = 6; }
            else if (h == 11 | h == 12) { i = 7; }
            else if (h == 13 | h == 14) { i = 8; }
            else if (h == 15 | h == 16) { i = 9; }
            else if (h == 17 | h == 18) { i = 10; }
            else if (h == 19 | h == 20) { i = 11; }
            else if (h == 21 | h == 22) { i = 12; }
            long lt1 = 12 * ((Convert.ToInt32(jdFromDate(dd, mm, yy)) + 9) % 10) + i;
            lt = lt1 % 60;
            if (lt > 60) { lt = lt - 60; }
            if (lt == 1) { Gio = "Giáp Tý"; }
            else if (lt == 2) { Gio = "Ất Sửu"; }
            else if (lt == 3) { Gio = "Bính Dần"; }
            else if (lt == 4) { Gio = "Đinh Mão"; }
            else if (lt == 5) { Gio = "Mậu Thìn"; }
            else if (lt == 6) { Gio = "Kỷ Tỵ"; }
            else if (lt == 7) { Gio = "Canh Ngọ"; }
            else if (lt == 8) { Gio = "Tân Mùi"; }
            else if (lt == 9) { Gio = "Nhâm Thân"; }
            else if (lt == 10) { Gio = "Quý Dậu"; }
            else if (lt == 11) { Gio = "Giáp Tuất"; }
            else if (lt == 12) { Gio = "Ất Hợi"; }
            else if (lt == 13) { Gio = "Bính Tý"; }
            else if (lt == 14) { Gio = "Đinh Sửu"; }
            else if (lt == 15) { Gio = "Mậu Dần"; }
            else if (lt == 16) { Gio = "Kỷ Mão"; }
            else if (lt == 17) { Gio = "Canh Thìn"; }
            else if (lt == 18) { Gio = "Tân Tỵ"; }
            else if (lt == 19) { Gio = "Nhâm Ngọ"; }
            else if (lt == 20) { Gio = "Quý Mùi"; }
            else if (lt == 21) { Gio = "Giáp Thân"; }
            else if (lt == 22) { Gio = "Ất Dậu"; }
            else if (lt == 23) { Gio = "Bính Tuất"; }
            else if (lt == 24) { Gio = "Đinh Hợi"; }
            else if (lt == 25) { Gio = "Mậu Tý"; }
            else if (lt == 26) { Gio = "Kỷ Sửu"; }
            else if (lt == 27) { Gio = "Canh Dần"; }
            else if (lt == 28) { Gio = "Tân Mão"; }
            else if (lt == 29) { Gio = "Nhâm Thìn"; }
            else if (lt == 30) { Gio = "Quý Tỵ"; }
            else if (lt == 31) { Gio = "Giáp Ngọ"; }
            else if (lt == 32) { Gio = "Ất Mùi"; }
            else if (lt == 33) { Gio = "Bính Thân"; }
            else if (lt == 34) { Gio = "Đinh Dậu"; }
            else if (lt == 35) { Gio = "Mậu Tuất"; }
            else if (lt == 36) { Gio = "Kỷ Hợi"; }
            else if (lt == 37) { Gio = "Canh Tý"; }
            else if (lt == 38) { Gio = "Tân Sửu"; }
            else if (lt == 39) { Gio = "Nhâm Dần"; }
            else if (lt == 40) { Gio = "Quý Mão"; }
            else if (lt == 41) { Gio = "Giáp Thìn"; }
            else if (lt == 42) { Gio = "Ất Tỵ"; }
            else if (lt == 43) { Gio = "Bính Ngọ"; }
            else if (lt == 44) { Gio = "Đinh Mùi"; }
            else if (lt == 45) { Gio = "Mậu Thân"; }
            else if (lt == 46) { Gio = "Kỷ Dậu"; }
            else if (lt == 47) { Gio = "Canh Tuất"; }
            else if (lt == 48) { Gio = "Tân Hợi"; }
            else if (lt == 49) { Gio = "Nhâm Tý"; }
            else if (lt == 50) { Gio = "Quý Sửu"; }
            else if (lt == 51) { Gio = "Giáp Dần"; }
            else if (lt == 52) { Gio = "Ất Mão"; }
            else if (lt == 53) { Gio = "Bính Thìn"; }
            else if (lt == 54) { Gio = "Đinh Tỵ"; }
            else if (lt == 55) { Gio = "Mậu Ngọ"; }
            else if (lt == 56) { Gio = "Kỷ Mùi"; }
            else if (lt == 57) { Gio = "Canh Thân"; }
            else if (lt == 58) { Gio = "Tân Dậu"; }
            else if (lt == 59) { Gio = "Nhâm Tuất"; }
            else if (lt == 60) { Gio = "Quý Hợi"; }
            else if (lt == 0) { Gio = "Quý Hợi"; }
            // The numeric parts use the adjusted namAm and the band-based thangAm, but songay
            // stays the lunar day.
            songay = ngayAm; sothang = thangAm; sonam = namAm;
            // Uses the same formula as Canchithangtk, so Thang matches canchithangtietkhi.
            Thang = Can[((namAm * 12) + thangAm + 3) % 10] + " " + Chi[(thangAm + 1) % 12];
            // The year name comes from the adjusted lunar year, whereas Getcanchi's "nam" case
            // reads the Gregorian year.
            Nams = Can[(namAm + 6) % 10] + " " + Chi[(namAm + 8) % 12];
            // The day name uses the same day-number rule as Getcanchi's "ngay" case.
            Ngay = Can[((Convert.ToInt32(jdFromDate(dd, mm, yy)) + 9) % 10)] + " " + Chi[(Convert.ToInt32(jdFromDate(dd, mm, yy)) + 1) % 12];
            try
            {
                // Thainguyen takes the stem one after the month stem and the branch three after
                // the month branch.
                int x = (((namAm) * 12) + thangAm + 3) % 10 + 1;
                // Example: namAm 2024 and thangAm 1 give x = 2 + 1 = 3 (Can[3] "Đinh") and x1 = 2
                // + 3 = 5 (Chi[5] "Tỵ"). x reaches 10 only from stem 9 and wraps to 0; x1 can
                // reach 14 and wraps to 2.
                if (x >= 10) { x = x - 10; }
                int x1 = ((thangAm + 1) % 12) + 3;
                if (x1 >= 12) { x1 = (x1 - 12); }
                Thainguyen = Can[x] + " " + Chi[x1];
            }
            catch (Exception ex) { }
                // The returned text ends with tk, the band name read at the start.
                return "Lịch tiết khí =>Giờ: " + Gio + ", Ngày: " + Ngay + ", Tháng: " + Thang + ", Năm: " + Nams + ". Tiết: " + tk;
        }
        // Tứ trụ của ngày
        public string GetTuTru(int dd, int mm, int yy, int h = 22, int mn = 59, int timeZone = 7)
        {
            string[] Can = new string[] { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] Chi = new string[] { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            // Repeats the band-month and year adjustment and the hour rule of Lichtietkhi, fills
            // the same fields except Thainguyen, and returns the four names as HTML markup.
            string tk = this.GetTietkhi(dd, mm, yy, h, mn, 59, timeZone);
            int namAm = Convert.ToInt32(this.GetLunarYear(dd, mm, yy, timeZone));
            int thangAm = Convert.ToInt32(this.GetLunarMonth(dd, mm, yy, timeZone));
            int ngayAm = Convert.ToInt32(this.GetLunarDay(dd, mm, yy, timeZone));
            switch (tk)
            {
                case "Lập xuân": case "Vũ thuỷ":
                    if (this.GetLunarMonth(dd, mm, yy, timeZone) > 10) { namAm = namAm + 1; }
                    thangAm = 1;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Kinh trập": case "Xuân phân":
                    thangAm = 2;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Thanh minh": case "Cốc vũ":
                    thangAm = 3;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu mãn": case "Lập hạ": thangAm = 4;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Mang chủng": case "Hạ chí": thangAm = 5;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu thử": case "Đại thử": thangAm = 6;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Lập thu": case "Xử thử": thangAm = 7;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Thu phân": case "Bạch lộ": thangAm = 8;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Hàn lộ": case "Sương giáng": thangAm = 9;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Lập đông": case "Tiểu tuyết": thangAm = 10;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Đông chí": case "Đại tuyết": thangAm = 11;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
                case "Tiểu hàn": case "Đại hàn":
                    // Here the year check runs before thangAm is set; the outcome is the same as
                    // in Lichtietkhi.
                    if (this.GetLunarMonth(dd, mm, yy, timeZone) == 1) { namAm = namAm - 1; }
                    thangAm = 12;
                    this.canchithangtietkhi = this.Canchithangtk(ngayAm, thangAm, namAm, h, timeZone);
                    break;
            }
            Gio = "";
            int i = 0; long lt;
            if (h == 23 | h == 0) { i = 1; }
            else if (h == 1 | h == 2) { i = 2; }
            else if (h == 3 | h == 4) { i = 3; }
            else if (h == 5 | h == 6) { i = 4; }
            else if (h == 7 | h == 8) { i = 5; }
            else if (h == 9 | h == 10) { i = 6; }
            else if (h == 11 | h == 12) { i = 7; }
            else if (h == 13 | h == 14) { i = 8; }
            else if (h == 15 | h == 16) { i = 9; }
            else if (h == 17 | h == 18) { i = 10; }
            else if (h == 19 | h == 20) { i = 11; }
            else if (h == 21 | h == 22) { i = 12; }
            long lt1 = 12 * ((Convert.ToInt32(jdFromDate(dd, mm, yy)) + 9) % 10) + i;
            lt = lt1 % 60;
            if (lt > 60) { lt = lt - 60; }
            if (lt == 1) { Gio = "Giáp Tý"; }
            else if (lt == 2) { Gio = "Ất Sửu"; }
            else if (lt == 3) { Gio = "Bính Dần"; }
            else if (lt == 4) { Gio = "Đinh Mão"; }
            else if (lt == 5) { Gio = "Mậu Thìn"; }
            else if (lt == 6) { Gio = "Kỷ Tỵ"; }
            else if (lt == 7) { Gio = "Canh Ngọ"; }
            else if (lt == 8) { Gio = "Tân Mùi"; }
            else if (lt == 9) { Gio = "Nhâm Thân"; }
            else if (lt == 10) { Gio = "Quý Dậu"; }
            else if (lt == 11) { Gio = "Giáp Tuất"; }
            else if (lt == 12) { Gio = "Ất Hợi"; }
            else if (lt == 13) { Gio = "Bính Tý"; }
            else if (lt == 14) { Gio = "Đinh Sửu"; }
            else if (lt == 15) { Gio = "Mậu Dần"; }
            else if (lt == 16) { Gio = "Kỷ Mão"; }
            else if (lt == 17) { Gio = "Canh Thìn"; }
            else if (lt == 18) { Gio = "Tân Tỵ"; }
            else if (lt == 19) { Gio = "Nhâm Ngọ"; }
            else if (lt == 20) { Gio = "Quý Mùi"; }
            else if (lt == 21) { Gio = "Giáp Thân"; }
            else if (lt == 22) { Gio = "Ất Dậu"; }
            else if (lt == 23) { Gio = "Bính Tuất"; }
            else if (lt == 24) { Gio = "Đinh Hợi"; }
            else if (lt == 25) { Gio = "Mậu Tý"; }
            else if (lt == 26) { Gio = "Kỷ Sửu"; }
            else if (lt == 27) { Gio = "Canh Dần"; }
            else if (lt == 28) { Gio = "Tân Mão"; }
            else if (lt == 29) { Gio = "Nhâm Thìn"; }
            else if (lt == 30) { Gio = "Quý Tỵ"; }
            else if (lt == 31) { Gio = "Giáp Ngọ"; }
            else if (lt == 32) { Gio = "Ất Mùi"; }
            else if (lt == 33) { Gio = "Bính Thân"; }
            else if (lt == 34) { Gio = "Đinh Dậu"; }
            else if (lt == 35) { Gio = "Mậu Tuất"; }
            else if (lt == 36) { Gio = "Kỷ Hợi"; }
            else if (lt == 37) { Gio = "Canh Tý"; }
            else if (lt == 38) { Gio = "Tân Sửu"; }
            else if (lt == 39) { Gio = "Nhâm Dần"; }
            else if (lt == 40) { Gio = "Quý Mão"; }
            else if (lt == 41) { Gio = "Giáp Thìn"; }
            else if (lt == 42) { Gio = "Ất Tỵ"; }
            else if (lt == 43) { Gio = "Bính Ngọ"; }
            else if (lt == 44) { Gio = "Đinh Mùi"; }
            else if (lt == 45) { Gio = "Mậu Thân"; }
            else if (lt == 46) { Gio = "Kỷ Dậu"; }
            else if (lt == 47) { Gio = "Canh Tuất"; }
            else if (lt == 48) { Gio = "Tân Hợi"; }
            else if (lt == 49) { Gio = "Nhâm Tý"; }
            else if (lt == 50) { Gio = "Quý Sửu"; }
            else if (lt == 51) { Gio = "Giáp Dần"; }
            else if (lt == 52) { Gio = "Ất Mão"; }
            else if (lt == 53) { Gio = "Bính Thìn"; }
            else if (lt == 54) { Gio = "Đinh Tỵ"; }
            else if (lt == 55) { Gio = "Mậu Ngọ"; }
            else if (lt == 56) { Gio = "Kỷ Mùi"; }
            else if (lt == 57) { Gio = "Canh Thân"; }
            else if (lt == 58) { Gio = "Tân Dậu"; }
            else if (lt == 59) { Gio = "Nhâm Tuất"; }
            else if (lt == 60) { Gio = "Quý Hợi"; }
            else if (lt == 0) { Gio = "Quý Hợi"; }
            songay = ngayAm; sothang = thangAm; sonam = namAm;
            Thang = Can[((namAm * 12) + thangAm + 3) % 10] + " " + Chi[(thangAm + 1) % 12];
            Nams = Can[(namAm + 6) % 10] + " " + Chi[(namAm + 8) % 12];
            Ngay = Can[((Convert.ToInt32(jdFromDate(dd, mm, yy)) + 9) % 10)] + " " + Chi[(Convert.ToInt32(jdFromDate(dd, mm, yy)) + 1) % 12];
            // The markup lists year, month, day and hour in that order, with runs of &nbsp;
            // keeping the spacing.
            return "<b>Bát Tự:</b>&nbsp;&nbsp;&nbsp;&nbsp;<font color=Green>" + Nams + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + Thang + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + Ngay + "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;" + Gio + "</font>";
        }
        /// <summary>
        /// Fills Gio, Ngay, Thang and Nams through Getcanchi. The argument order here is y, m, d,
        /// while Getcanchi takes d, m, y. The month name follows the lunar month rather than the
        /// band-based one, and each call repeats the lunar conversion.
        /// </summary>
        public void doiduonglichsangamlich(int y, int m, int d, int h = 23, int timeZone = 7)
        {

            Gio = Getcanchi(d, m, y, h, timeZone, "gio");
            Ngay = Getcanchi(d, m, y, h, timeZone, "ngay");
            Thang = Getcanchi(d, m, y, h, timeZone, "thang");
            Nams = Getcanchi(d, m, y, h, timeZone, "nam");
        }

        /// <summary>
        /// Returns day when its weekday code from Getnumbertuan equals codeDay, and 0 otherwise;
        /// every month branch applies that same test.
        /// </summary>
        public int Getday(int day, int m, int y, int codeDay)
        {
            int pos = 0;
            switch (m)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    if (Getnumbertuan(day, m, y) == codeDay)
                        pos = day;
                    break;
                case 2: if (y % 4 == 0 | y % 400 == 0)
                    {
                        if (Getnumbertuan(day, m, y) == codeDay)
                            pos = day;
                    }
                    else
                    {
                        if (Getnumbertuan(day, m, y) == codeDay)
                            pos += day;
                    } break;
                default:
                    if (Getnumbertuan(day, m, y) == codeDay)
                        pos += day;
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Uses Gregorian month lengths: February has 28 days in 1900 (divisible by 100 but not by
        /// 400) and 29 in 2000. Any m not listed, including values outside 1 to 12, gives 30.
        /// </summary>
        public int GetdaysInMonth(int y, int m)
        {
            int i = 0;
            switch (m)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    i = 31;
                    break;
                case 2:
                    if ((y % 4 == 0 & y % 100 != 0) | y % 400 == 0)
                        i = 29;
                    else { i = 28; }
                    break;
                default: i = 30; break;
            }
            return i;
        }

        /// <summary>
        /// Weekday code: INT floors jd + 2.5 to jd + 2, so Sunday is 1, Monday 2 and Saturday 0.
        /// </summary>
        public int Getnumbertuan(int d, int m, int y)
        {
            // For 1 January 2000, INT(2451547.5) = 2451547 = 7 * 350221, so the code is 0.
            return (INT(this.jdFromDate(d, m, y) + 2.5)) % 7;
        }

        public string Getdayname(int d, int m, int y)
        {
            string[] ngays = { "CHỦ NHẬT", "THỨ HAI", "THỨ BA", "THỨ TƯ", "THỨ NĂM", "THỨ SÁU", "THỨ BẢY" };
            // A day number that is 0 mod 7 is a Monday, so adding 1 lines Monday up with index 1.
            // A remainder of 6 gives 7, which wraps to 0 for Sunday. For 1 January 2000, 2451545 %
            // 7 = 5 gives index 6, "THỨ BẢY".
            int thu = Convert.ToInt32(jdFromDate(d, m, y) % 7) + 1;
            if (thu > 6) { thu = 0; }
            return ngays[thu];
        }

        /// <summary>
        /// Returns 1 through the month's length, using the same rules as GetdaysInMonth.
        /// ToArray(typeof(int)) builds an int array, which the cast accepts.
        /// </summary>
        public int[] GetdayNumber(int m, int y)
        {
            int day = 0;
            ArrayList ngays = new ArrayList();
            switch (m)
            {
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    day = 1;
                    while (day <= 31)
                    {
                        ngays.Add(day); day++;
                    }
                    break;
                case 2:
                    if ((y % 4 == 0 & y % 100 != 0) | y % 400 == 0)
                    {
                        day = 1;
                        while (day <= 29)
                        {
                            ngays.Add(day); day++;
                        }
                    }
                    else
                    {
                        day = 1;
                        while (day <= 28)
                        {
                            ngays.Add(day); day++;
                        }
                    }
                    break;
                default:
                    day = 1;
                    while (day <= 30)
                    {
                        ngays.Add(day); day++;
                    } break;
            }
            return (int[])ngays.ToArray(typeof(int));
        }
        /// <summary>
        /// Builds a summary with the weekday, the Gregorian date and the Solar2Lunar text, then the
        /// hour, day, month and year names from Getcanchi, with "\n" starting the second part. The
        /// month name follows the lunar month, and the year name follows the Gregorian y.
        /// </summary>
        public string amlich(int h, int d, int m, int y, int timeZone = 7)
        {
            return "Hôm nay: " + Getdayname(d, m, y) + ", " +
                 d.ToString() + "/" + m.ToString() + "/" + y.ToString() + " <=> " +
         Solar2Lunar(d, m, y, timeZone) + "\n Giờ: " + Getcanchi(d, m, y, h, timeZone, "gio") +
         ", Ngày: " + Getcanchi(d, m, y, h, timeZone, "ngay") + ", Tháng: " + Getcanchi(d, m, y, h, timeZone, "thang") +
         ", Năm: " + Getcanchi(d, m, y, h, timeZone, "nam");
        }
    }
}
