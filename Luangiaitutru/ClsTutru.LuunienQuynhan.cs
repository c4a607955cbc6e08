/*
 * Provides the ClsTutru helpers that turn a chart's stems, branches and ten-god names into derived
 * values, plus a file writer. Kiep finds the stem that shares an element with a given stem but has
 * the other polarity, and stores it in CanKiep. GetLuunien and GetLuunien1 read the shared
 * CanNgay, Dungthan and Kythan fields. They map those fields to elements through
 * GetNguHanhDungHyKy and then colour each year of a range as HTML by comparing against the element
 * of that year. Getgioquynhan derives a branch from a date's day stem and lunar month, and
 * getquynhan tests a given hour string against it. The cld calendar instance supplies every
 * date-to-stem or lunar conversion, so CanNgay, Dungthan and Kythan must be filled before the year
 * methods run.
 */
using System;
using System.IO;
using System.Collections;
namespace Luangiaitutru{
    public partial class ClsTutru
    {
        #region Xác địng các hàng do quan hệ kiêu tài
        /// <summary>
        /// Returns true if any space-separated stem in CanKhach has the same element as Chu but the
        /// other polarity (Giáp/Ất, Bính/Đinh, Mậu/Kỷ, Canh/Tân, Nhâm/Quý, in either order). It
        /// writes that stem into the CanKiep field as a side effect.
        /// </summary>
        public bool Kiep(string Chu, string CanKhach)//Hàng
             {
            bool res = false;
            // Splits only on single spaces, so a double space yields an empty token that matches
            // nothing. With several matching tokens, CanKiep keeps the last one, and res stays
            // true once set.
            foreach (string k in CanKhach.Split(' '))
            {
                if (Chu == "Giáp" && k == "Ất")
                {
                    res = true;
                    CanKiep = "Ất";
                }

                if (Chu == "Bính" && k == "Đinh")
                {
                    res = true;
                    CanKiep = "Đinh";
                }

                if (Chu == "Mậu" && k == "Kỷ")
                {
                    res = true;
                    CanKiep = "Kỷ";
                }

                if (Chu == "Canh" && k == "Tân")
                {
                    res = true;
                    CanKiep = "Tân";
                }

                if (Chu == "Nhâm" && k == "Quý")
                {
                    res = true;
                    CanKiep = "Quý";
                }

                if (Chu == "Ất" && k == "Giáp")
                {
                    res = true;
                    CanKiep = "Giáp";
                }

                if (Chu == "Đinh" && k == "Bính")
                {
                    res = true;
                    CanKiep = "Bính";
                }

                if (Chu == "Kỷ" && k == "Mậu")
                {
                    res = true;
                    CanKiep = "Mậu";
                }

                if (Chu == "Tân" && k == "Canh")
                {
                    res = true;
                    CanKiep = "Canh";
                }

                if (Chu == "Quý" && k == "Nhâm")
                {
                    res = true;
                    CanKiep = "Nhâm";
                }
            }
            // When nothing matches, CanKiep keeps whatever value it had before the call.
            return res;
        }

        /// <summary>
        /// Returns the first space-separated word, so "Giáp Tý" gives "Giáp". An empty Canchi
        /// splits into one empty string and yields "".
        /// </summary>
        public string GetCan(string Canchi)
        {
            string Res = "";
            ArrayList dsrr = new ArrayList();
            string[] dsnn = Canchi.Split(' ');
            foreach (string c in dsnn)
            {
                dsrr.Add(c);
            }
            if (dsrr[0] != null)
            {
                Res = dsrr[0].ToString();
            }
            return Res;
        }
        /// <summary>
        /// Returns the second space-separated word, so "Giáp Tý" gives "Tý". Canchi must contain at
        /// least one space; otherwise dsrr has one element and dsrr[1] throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string GetChi(string Canchi)
        {
            string Res = "";
            ArrayList dsrr = new ArrayList();
            string[] dsnn = Canchi.Split(' ');
            foreach (string c in dsnn)
            {
                dsrr.Add(c);
            }
            if (dsrr[1] != null)
            {
                Res = dsrr[1].ToString();
            }
            return Res;
        }
        #endregion

        #region Xác định vận hàng năm bằng Đụng thần và Kỵ thần
        /// <summary>
        /// Builds an HTML fragment listing each year from startYear up to but excluding endYear,
        /// with each year followed by a space. If startYear &gt;= endYear, the result is "".
        /// </summary>
        public string GetLuunien1(int startYear, int endYear)
        {
            string Luunien1 = "";
            for (int n = startYear; n < endYear; n++)
            {
                // A year is green when the element of its cld stem-branch appears in the element
                // derived from Dungthan. Otherwise it is red when that element appears in the
                // element derived from Kythan, and plain otherwise. Because the Dungthan test runs
                // first, green wins if both map to the same element.
                if (GetNguHanhDungHyKy(CanNgay, Dungthan).Contains(GetNguhanh1(cld.Getcanchi(10, 2, n, 1, 7, "nam"))))
                {
                    Luunien1 = Luunien1 + "<font color=Green>" + n.ToString() + " </font>";
                }
                else
                if (GetNguHanhDungHyKy(CanNgay, Kythan).Contains(GetNguhanh1(cld.Getcanchi(10, 2, n, 1, 7, "nam"))))
                {
                    Luunien1 = Luunien1 + "<font color=Red>" + n.ToString() + " </font>";
                }
                else
                {
                    Luunien1 = (Luunien1 + n.ToString() + " ");
                }
            }
            return Luunien1;
        }
        /// <summary>
        /// Same colour rule as GetLuunien1, but each year becomes its own line ending in
        /// &lt;br/&gt;. Each line holds the year, a stem-branch from cld, and the ThapThan result
        /// for CanNgay against that year's stem.
        /// </summary>
        public string GetLuunien(int startYear, int endYear)
        {
            string Luunien = "";
            for (int n = startYear; n < endYear; n++)
            {
                if (GetNguHanhDungHyKy(CanNgay, Dungthan).Contains(GetNguhanh1(cld.Getcanchi(10, 2, n, 1, 7, "nam"))))
                {
                    // The colour test and the displayed text use different argument sets in their
                    // cld calls, so the shown stem-branch and the tested one come from separate
                    // lookups.
                    Luunien = Luunien + "<font color=Green>" + n.ToString() + "-" + cld.Getcanchi(1, 1, n, 22, 7, "nam") + " =>" + ThapThan(CanNgay, cld.Getcan(1, 1, n, 23, 7, "nam")) + "</font><br/>";
                }
                else
                if (GetNguHanhDungHyKy(CanNgay, Kythan).Contains(GetNguhanh1(cld.Getcanchi(10, 2, n, 1, 7, "nam"))))
                {
                    Luunien = Luunien + "<font color=Red>" + n.ToString() + "-" + cld.Getcanchi(1, 1, n, 22, 7, "nam") + " =>" + ThapThan(CanNgay, cld.Getcan(1, 1, n, 23, 7, "nam")) + " </font><br/>";
                }
                else
                {
                    Luunien = Luunien + n.ToString() + "-" + cld.Getcanchi(1, 1, n, 22, 7, "nam") + " =>" + ThapThan(CanNgay, cld.Getcan(1, 1, n, 23, 7, "nam")) + " <br/>";
                }
            }
            return Luunien;
        }
        #endregion Xác định vận hàng năm bằng Đụng thần và Kỵ thần

        #region Xác định Ngũ Hành từ Dụng thần và Kỵ thần
        /// <summary>
        /// Maps a ten-god name, found as a substring of DungHyKy, to an element relative to the day
        /// stem CanNgay. For example, CanNgay "Bính" with "Ấn" gives "Mộc", and "Canh" with "Quan"
        /// gives "Hỏa". String.Contains is an ordinal match, so the Vietnamese text must use the
        /// same Unicode composition as these literals.
        /// </summary>
        public string GetNguHanhDungHyKy(string CanNgay, string DungHyKy)
        {
            string Nguhanh1 = "";
            // Each branch covers one stem pair of the same element, so both stems of a pair get
            // identical mappings.
            if (CanNgay == "Giáp" || CanNgay == "Ất")
            {
                // These are independent ifs, not else-if, so when DungHyKy contains several names
                // the last matching test wins. For example, Giáp with "Kiêu Tài" ends as "Thổ",
                // not "Thủy". Only one element is ever returned.
                if (DungHyKy.Contains("Ấn") || DungHyKy.Contains("Kiêu"))
                { Nguhanh1 = "Thủy"; }
                if (DungHyKy.Contains("Tỷ") || DungHyKy.Contains("Kiếp"))
                { Nguhanh1 = "Mộc"; }
                if (DungHyKy.Contains("Thương") || DungHyKy.Contains("Thực"))
                { Nguhanh1 = "Hỏa"; }
                if (DungHyKy.Contains("Quan") || DungHyKy.Contains("Sát"))
                { Nguhanh1 = "Kim"; }
                if (DungHyKy.Contains("T.Tài") || DungHyKy.Contains("Tài"))
                { Nguhanh1 = "Thổ"; }
            }
            if (CanNgay == "Bính" || CanNgay == "Đinh")
            {
                if (DungHyKy.Contains("Ấn") || DungHyKy.Contains("Kiêu"))
                { Nguhanh1 = "Mộc"; }
                if (DungHyKy.Contains("Tỷ") || DungHyKy.Contains("Kiếp"))
                { Nguhanh1 = "Hỏa"; }
                if (DungHyKy.Contains("Thương") || DungHyKy.Contains("Thực"))
                { Nguhanh1 = "Thổ"; }
                if (DungHyKy.Contains("Quan") || DungHyKy.Contains("Sát"))
                { Nguhanh1 = "Thủy"; }
                if (DungHyKy.Contains("T.Tài") || DungHyKy.Contains("Tài"))
                { Nguhanh1 = "Kim"; }
            }
            if (CanNgay == "Mậu" || CanNgay == "Kỷ")
            {
                if (DungHyKy.Contains("Ấn") || DungHyKy.Contains("Kiêu"))
                { Nguhanh1 = "Hỏa"; }
                if (DungHyKy.Contains("Tỷ") || DungHyKy.Contains("Kiếp"))
                { Nguhanh1 = "Thổ"; }
                if (DungHyKy.Contains("Thương") || DungHyKy.Contains("Thực"))
                { Nguhanh1 = "Kim"; }
                if (DungHyKy.Contains("Quan") || DungHyKy.Contains("Sát"))
                { Nguhanh1 = "Mộc"; }
                if (DungHyKy.Contains("T.Tài") || DungHyKy.Contains("Tài"))
                { Nguhanh1 = "Thủy"; }
            }
            if (CanNgay == "Canh" || CanNgay == "Tân")
            {
                if (DungHyKy.Contains("Ấn") || DungHyKy.Contains("Kiêu"))
                { Nguhanh1 = "Thổ"; }
                if (DungHyKy.Contains("Tỷ") || DungHyKy.Contains("Kiếp"))
                { Nguhanh1 = "Kim"; }
                if (DungHyKy.Contains("Thương") || DungHyKy.Contains("Thực"))
                { Nguhanh1 = "Thủy"; }
                if (DungHyKy.Contains("Quan") || DungHyKy.Contains("Sát"))
                { Nguhanh1 = "Hỏa"; }
                if (DungHyKy.Contains("T.Tài") || DungHyKy.Contains("Tài"))
                { Nguhanh1 = "Mộc"; }
            }
            if (CanNgay == "Nhâm" || CanNgay == "Quý")
            {
                if (DungHyKy.Contains("Ấn") || DungHyKy.Contains("Kiêu"))
                { Nguhanh1 = "Kim"; }
                if (DungHyKy.Contains("Tỷ") || DungHyKy.Contains("Kiếp"))
                { Nguhanh1 = "Thủy"; }
                if (DungHyKy.Contains("Thương") || DungHyKy.Contains("Thực"))
                { Nguhanh1 = "Mộc"; }
                if (DungHyKy.Contains("Quan") || DungHyKy.Contains("Sát"))
                { Nguhanh1 = "Thổ"; }
                if (DungHyKy.Contains("T.Tài") || DungHyKy.Contains("Tài"))
                { Nguhanh1 = "Hỏa"; }
            }
            // Returns "" when CanNgay is not one of the ten stems or no name matches.
            return Nguhanh1;
        }
        #endregion Xử lý  <Ngũ Hành>

        #region  <Ngày Quý Nhân Lộc Nguyên>
        /// <summary>
        /// Labels a day by the birth-year stem and the day branch: "DQ", "AQ", "Lộc" or "". For
        /// example, Cannamsinh "Giáp" with Chingay "Mùi" gives "DQ". Within each stem the tests
        /// form an else-if chain, so at most one label applies.
        /// </summary>
        public string GetNgayquynhanlocnguyen(string Cannamsinh, string Chingay)
        {
            string Ngày = "";
            // A stem outside the ten cases falls through the switch and returns "".
            switch (Cannamsinh)
            {
                case "Giáp":
                    if (Chingay == "Mùi") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Sửu") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Dần") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Ất":
                    if (Chingay == "Thân") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Tý") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Mão") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Bính":
                    if (Chingay == "Dậu") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Hợi") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Tỵ") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Đinh":
                    if (Chingay == "Hợi") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Dậu") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Ngọ") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Mậu":
                    if (Chingay == "Sửu") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Mùi") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Tỵ") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Kỷ":
                    if (Chingay == "Tý") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Thân") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Ngọ") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Canh":
                    if (Chingay == "Sửu") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Mùi") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Thân") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Tân":
                    if (Chingay == "Dần") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Ngọ") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Dậu") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Nhâm":
                    if (Chingay == "Mão") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Tỵ") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Hợi") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
                case "Quý":
                    if (Chingay == "Tỵ") { Ngày = "DQ"; }
                    else
                    if (Chingay == "Mão") { Ngày = "AQ"; }
                    else
                    if (Chingay == "Tý") { Ngày = "Lộc"; }
                    else
                    { Ngày = ""; }
                    break;
            }
            return Ngày;
        }
        /// <summary>
        /// Returns the whole canchigio string when its tested word equals the day-mode branch from
        /// Getgioquynhan. Otherwise it returns canchigio when that word equals the night-mode
        /// branch, and "" if neither holds.
        /// </summary>
        public string getquynhan(int d, int m, int y, string canchigio, int timeZone = 7)
        {
            string quynhan = "";
            string quynhanngay = "";
            string quynhandem = "";

            // Split() with no arguments splits on any whitespace. Each pass overwrites both
            // results in both branches, so only the last word decides; for "Bính Dần", only "Dần"
            // is compared. Getgioquynhan is recomputed twice per word.
            foreach (string i in canchigio.Split())

            {
                if (i == Getgioquynhan(d, m, y, "ngay", timeZone))

                {
                    quynhanngay = canchigio;


                }
                else

                {
                    quynhanngay = "";

                }
                if (i == Getgioquynhan(d, m, y, "dem", timeZone))
                {
                    quynhandem = canchigio;


                }
                else

                {
                    quynhandem = "";

                }
            }
            // The day-mode match takes priority over the night-mode match.
            if (quynhanngay != "")
            {
                quynhan = quynhanngay;
            }
            else

            if (quynhandem != "")
            {
                quynhan = quynhandem;
            }
            return quynhan;
        }
        /// <summary>
        /// Returns a branch name for the date, in day mode ("ngay") or night mode ("dem"), or ""
        /// when the computed position falls in that mode's excluded range. Any other ngaydem leaves
        /// both positions at 0 and also returns "".
        /// </summary>
        public string Getgioquynhan(int d, int m, int y, string ngaydem, int timeZone = 7)
        {
            string[] can = { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            // Index 0 is empty so that positions 1 to 12 map directly to Tý through Hợi.
            string[] chi1 = { "", "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            //Phân ngày đêm
            int gio = 0;
            int gio1 = 0;
            int gio2 = 0;
            int gio3 = 0;
            int gio4 = 0;
            // The day stem index is (day number from cld.jdFromDate + 9) mod 10. For example, a
            // day number of 2451545 gives (2451545 + 9) % 10 = 4, which is "Mậu".
            string canngay = can[(Convert.ToInt32(cld.jdFromDate(d, m, y)) + 9) % 10];

            // gio2 is the day-mode offset and gio3 the night-mode offset, both as positions 1 to
            // 12 in chi1. Mậu and Canh share the same pair, and an unlisted stem leaves both at 0.
            switch (canngay)
            {
                case "Giáp":
                    gio2 = 8;
                    gio3 = 2;
                    break;
                case "Ất":
                    gio2 = 9;
                    gio3 = 1;
                    break;
                case "Bính":
                    gio2 = 10;
                    gio3 = 12;
                    break;
                case "Đinh":
                    gio2 = 12;
                    gio3 = 10;
                    break;


                case "Mậu":
                    gio2 = 2;
                    gio3 = 8;
                    break;
                case "Kỷ":
                    gio2 = 1;
                    gio3 = 9;
                    break;
                case "Canh":
                    gio2 = 2;
                    gio3 = 8;
                    break;
                case "Tân":
                    gio2 = 3;
                    gio3 = 7;
                    break;
                case "Nhâm":
                    gio2 = 4;
                    gio3 = 6;
                    break;
                case "Quý":
                    gio2 = 6;
                    gio3 = 4;
                    break;
            }
            // gio4 = 13 - lunar month, so month 1 gives 12 and month 12 gives 1. A month outside 1
            // to 12 leaves gio4 at 0.
            int tt = Convert.ToInt32(cld.GetLunarMonth(d, m, y, timeZone));
            if (tt == 1)
            {
                gio4 = 12;
            }

            else if (tt == 2)
            {
                gio4 = 11;
            }

            else if (tt == 3)
            {
                gio4 = 10;
            }

            else if (tt == 4)
            {
                gio4 = 9;
            }

            else if (tt == 5)
            {
                gio4 = 8;
            }

            else if (tt == 6)
            {
                gio4 = 7;
            }

            else if (tt == 7)
            {
                gio4 = 6;
            }

            else if (tt == 8)
            {
                gio4 = 5;
            }

            else if (tt == 9)
            {
                gio4 = 4;
            }

            else if (tt == 10)
            {
                gio4 = 3;
            }

            else if (tt == 11)
            {
                gio4 = 2;
            }

            else if (tt == 12)
            {
                gio4 = 1;
            }
            if (ngaydem == "ngay")
            {
                // A value of 12 is turned into 0 before the sum so the wrap below stays within 1
                // to 12.
                if (gio2 == 12)
                {
                    gio2 = gio2 - 12;


                }
                if (gio4 == 12)
                {
                    gio4 = gio4 - 12;

                }
                // Example: a Giáp day in lunar month 1 has gio2 = 8 and gio4 = 12 → 0, so gio = 12
                // - 8 + 0 = 4. That position is kept and gives "Mão". In month 3, gio4 = 10, so
                // gio = 14 → 2, which is excluded and gives "".
                gio = 12 - gio2 + gio4;
                if (gio > 12)
                {
                    gio = gio - 12;
                }
                if (gio == 0)
                {
                    gio = 12;
                }
            }
            else if (ngaydem == "dem")
            {
                if (gio3 == 12)
                {
                    gio3 = gio3 - 12;


                }
                if (gio4 == 12)
                {
                    gio4 = gio4 - 12;

                }
                // Same arithmetic with gio3. Example: a Giáp night in month 1 gives gio1 = 12 - 2
                // + 0 = 10, which is kept and gives "Dậu".
                gio1 = 12 - gio3 + gio4;
                if (gio1 > 12)
                {
                    gio1 = gio1 - 12;
                }
                if (gio1 == 0)
                {
                    gio1 = 12;
                }
            }
            //Phân ngày đêm nhau=rồi mới xét có phải giờ quý nhân hay không

            if (ngaydem == "ngay")
            { if (gio == 1 || gio == 2 || gio == 3 || gio == 11 || gio == 12) { gio = 0; } }
            else
            if (ngaydem == "dem")
            { if (gio1 == 5 || gio1 == 6 || gio1 == 7 || gio1 == 8 || gio1 == 9) { gio1 = 0; } }
            // By now, day mode has zeroed positions 1–3 and 11–12, keeping Mão through Dậu, and
            // night mode has zeroed 5–9, keeping Tý through Mão and Dậu through Hợi. Only one of
            // gio and gio1 is ever nonzero in a call.
            string res = "";
            if (gio != 0)
            {
                res = chi1[gio];
            }
            else if (gio1 != 0)
            {
                res = chi1[gio1];
            }
            return res;

        }
        #endregion  <Ngày Quý Nhân Lộc Nguyên>
        /// <summary>
        /// Shared chart state: every field starts as "" and is read or written by the methods
        /// across ClsTutru.
        /// </summary>
        public string Gio = "";
        public string Ngay = "";
        public string Thang = "";
        public string Nams = "";
        public string Thangtietkhi = "";
        public string HanhMenhchu = "";
        public string HanhAn = "";
        public string HanhKieu = "";
        public string HanhThuongQuan = "";
        public string HanhThucQuan = "";
        public string HanhQuan = "";
        public string HanhSat = "";
        public string HanhChinhTai = "";
        public string HanhThienTai = "";
        public string HanhTy = "";
        public string HanhKiep = "";
        /// <summary>
        /// Day stem read by GetLuunien and GetLuunien1 as the reference for element mapping and
        /// ThapThan.
        /// </summary>
        public string CanNgay = "";
        public string ChiNgay = "";
        public string CanGio = "";
        public string ChiGio = "";
        public string CanThang = "";
        public string ChiThang = "";
        public string CanNam = "";
        public string CanKieu = "";
        public string CanAn = "";
        public string CanQuan = "";
        public string CanSat = "";
        public string CanTai = "";
        public string CanThienTai = "";
        public string CanThuc = "";
        public string CanThuong = "";
        public string CanTy = "";
        /// <summary>
        /// Set by Kiep to the last matching stem; Kiep leaves it unchanged when there is no match.
        /// </summary>
        public string CanKiep = "";
        public string ChiNam = "";
        public string Candaivan1 = "";
        public string Chidaivan1 = "";
        /// <summary>
        /// Text holding the ten-god name(s) used for green years; Kythan plays the same role for
        /// red years. Both are matched by substring in GetNguHanhDungHyKy.
        /// </summary>
        public string Dungthan = "";
        public string LuanDungthan = "";
        public string Kythan = "";
        public string LuanKythan = "";
        public string HanhDungthan = "";
        public string Nhatchuvuongsuy = "";
        public string Luancachcuc = "";
        public string Vitri = "";
        public string Luanvuongsuy = "";
        /// <summary>
        /// Calendar helper that all stem-branch and lunar-month conversions in this class go
        /// through; each ClsTutru creates its own.
        /// </summary>
        public ClsCalendar cld = new ClsCalendar();
        
        /// <summary>
        /// Creates Path or overwrites it with Str. Any exception is caught and discarded, so the
        /// caller cannot tell whether the write happened.
        /// </summary>
        public  void Baiviet(string Path, string Str)//Tạo hoặc Ghi lại tập tin
        {
            try
            {
                // File.CreateText truncates an existing file and writes UTF-8.
                StreamWriter clTemp = File.CreateText(Path);
                clTemp.Write(Str);
                clTemp.Flush();
                clTemp.Close();
            }
            catch (Exception) { }
        }
    }
}
