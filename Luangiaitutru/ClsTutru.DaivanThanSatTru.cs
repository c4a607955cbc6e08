/*
 * Works out when a birth chart's luck periods begin and which sexagenary pillar each period has,
 * and builds text lists of star labels for the year, month, day and hour pillars. Every method
 * reads stems and branches from fields of the class, such as CanNam, ChiThang and ChiNgay, so
 * those fields must be filled before any call. StartDaivan also needs the cld object to give term
 * moments, and it writes its result into four fields as well as returning it. The four ThanSatTru
 * methods and Hungthan call small lookup methods, each of which returns either an empty string or
 * a short label followed by ", ". They join those strings into one list that ends in ", " when it
 * is not empty.
 */
using Xamarin.Forms;
using System;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Finds the span between the birth moment and the nearest solar-term moment in the
        /// direction set by gender and year stem. It turns that span into years, months, days and
        /// hours, adds them to the birth moment, and returns the start date as day/month/year. The
        /// TimeZone parameter is never read: each Getngaygiaolenh call passes 7. The results of the
        /// calls that stand alone as statements are thrown away, and only the compared or
        /// subtracted calls affect the result.
        /// </summary>
        public string StartDaivan(DateTime dat, int h, int mn, string gioitinh, int TimeZone = 7)
        {//Tính ngày tháng năm bắt đầu đại vận
            // These four fields are the method's second output and are overwritten at its end.
            // Callers can read the start age, month, day and year from them after the call.
            Sotuoidaivan = 0;//Tuổi giao lệnh (Bắt đầu vào ngày nào đó của tháng)
            Sothangdaivan = 0;//Tháng bắt đầu giao lệnh
            Songaydaivan = 0;//Ngày bắt đầu giao lệnh
            Sonamdaivan = 0;//Năm bắt đầu giao lệnh
            // TimeVN is the exact birth moment, with the seconds fixed at 59. Utime keeps only the
            // date, and only its Month and Year are used, to pick which month's term moment
            // Getngaygiaolenh returns.
            DateTime TimeVN = new DateTime(dat.Year, dat.Month, dat.Day, h, mn, 59);
            DateTime Utime = new DateTime(dat.Year, dat.Month, dat.Day, 0, 0, 0);
            // time stays zero when gioitinh is neither "Nam" nor "Nữ", or when CanNam is not one
            // of the ten listed stems. In that case the returned date is the birth date itself and
            // Sotuoidaivan is 0.
            TimeSpan time = default(TimeSpan);
            // The gender strings are compared exactly. For a male, the five yang year stems (Giáp,
            // Bính, Mậu, Canh, Nhâm) count forward to the next term, and the five yin stems count
            // backward to the previous one.
            if (gioitinh == "Nam")//Đại vận Dương
            {
                switch (CanNam)
                {
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Counting forward: if the birth is at or after this month's term moment,
                        // the next term is next month's, so the month is stepped forward before
                        // the difference is taken.
                        if (TimeVN >= cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7))
                        {
                            Utime = Utime.AddMonths(1);
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        else
                        {
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        // The term moment is later than TimeVN here, so the span is subtracted in
                        // that order to come out non-negative.
                        time = cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7).Subtract(TimeVN);
                        break;
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                    case "Ất":
                    case "Kỷ":
                        // Counting backward: if the birth is at or before this month's term
                        // moment, the previous term is last month's. AddMonths(-1) handles January by
                        // moving to December of the year before.
                        if (TimeVN <= cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7))
                        {
                            Utime = Utime.AddMonths(-1);
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        else
                        {
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        // Here the term moment is no later than TimeVN, so birth minus term is
                        // taken to keep the span non-negative.
                        time = TimeVN.Subtract(cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7));
                        break;
                    default:
                        break;
                }
            }
            // The female branch mirrors the male one. Yang year stems count backward and yin stems
            // count forward, using the same two blocks with the stems swapped.
            if (gioitinh == "Nữ")//Đại vận Âm
            {
                switch (CanNam)
                {
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Same backward count as the male yin-stem case: step back a month when
                        // the birth is not after this month's term moment.
                        if (TimeVN <= cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7))
                        {
                            Utime = Utime.AddMonths(-1);
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        else
                        {
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        time = TimeVN.Subtract(cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7));
                        break;
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                    case "Ất":
                    case "Kỷ":
                        // Same forward count as the male yang-stem case: step ahead a month when
                        // the birth is at or after this month's term moment.
                        if (TimeVN >= cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7))
                        {
                            Utime = Utime.AddMonths(1);
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        else
                        {
                            cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7);
                        }
                        time = cld.Getngaygiaolenh(Utime.Month, Utime.Year, 7).Subtract(TimeVN);
                        break;
                    default:
                        break;
                }
            }

            // Conversion rule: every 3 whole days of the span count as 1 year of age, so a day left
            // over is 4 months, an hour 5 days (2 hours = 10 days) and a minute 2 hours. For
            // example, a span of 7 days 5 hours 30 minutes gives 2 years, 4 months, 25 days and
            // 60 hours.
            int songay = time.Days / 3;//3 ngày chuyển qua 1 năm
            int songayconlai = time.Days % 3;//số ngày còn lại: 1 ngày chuyển qua 4 tháng
            // TimeSpan.Minutes is only the 0–59 minute part, so seconds in the span are dropped
            // and full hours are not counted again here.
            int soPhut = time.Minutes;//1 phút chuyển qua 2 giờ
            // TimeSpan.Hours is only the 0–23 hour part, so this gives at most 115 days.
            int sogio = time.Hours * 5;//2 giờ chuyển qua 10 ngày
            // The offsets are added to the birth moment for the minutes, then the hours, then the
            // days, then the years. The years are added last, so a 29 February result is moved by
            // AddYears onto a valid day.
            TimeVN = TimeVN.AddHours(soPhut * 2);
            // The hours derived from the minutes are already added to the birth moment before this
            // line, so an hour carry can push the day forward before the days from the hour part
            // are added.
            TimeVN = TimeVN.AddDays(sogio);
            TimeVN = TimeVN.AddMonths(songayconlai * 4);
            TimeVN = TimeVN.AddYears(songay);
            // Sotuoidaivan keeps whole years only. For example, a span of 4 days 2 hours 10
            // minutes from 10 Jan 2000 08:00:59 gives +20 hours to 11 Jan, +10 days to 21 Jan, +4
            // months to 21 May, and +1 year to 21 May 2001. The fields then hold 1, 5, 2001 and
            // 21.
            Sotuoidaivan = songay;
            Sothangdaivan = TimeVN.Month;
            Sonamdaivan = TimeVN.Year;
            Songaydaivan = TimeVN.Day;
            // Numbers are not zero-padded, so the example above returns "21/5/2001".
            return Songaydaivan.ToString() + "/" + Sothangdaivan.ToString() + "/" + Sonamdaivan.ToString();
        }

        /// <summary>
        /// Returns the pillar that lies Sodaivan places from canchithang in the 60-pillar cycle,
        /// forward or backward by the same gender and year-stem rule as StartDaivan. It returns an
        /// empty string when Gioitinh or CanNam matches no case.
        /// </summary>
        public string GetDaiVan(string canchithang, int Sodaivan, string Gioitinh)//Gioitinh là Âm nữ, Dương Nam
        {//Tính Đại vận
            // The table lists the sixty pillars in cycle order, so a pillar's index is its
            // position from Giáp Tý at 0 to Quý Hợi at 59.
            string[] mangCanChi = new string[60] { "Giáp Tý", "Ất Sửu", "Bính Dần", "Đinh Mão", "Mậu Thìn", "Kỷ Tỵ", "Canh Ngọ", "Tân Mùi", "Nhâm Thân", "Quý Dậu", "Giáp Tuất", "Ất Hợi", "Bính Tý", "Đinh Sửu", "Mậu Dần", "Kỷ Mão", "Canh Thìn", "Tân Tỵ", "Nhâm Ngọ", "Quý Mùi", "Giáp Thân", "Ất Dậu", "Bính Tuất", "Đinh Hợi", "Mậu Tý", "Kỷ Sửu", "Canh Dần", "Tân Mão", "Nhâm Thìn", "Quý Tỵ", "Giáp Ngọ", "Ất Mùi", "Bính Thân", "Đinh Dậu", "Mậu Tuất", "Kỷ Hợi", "Canh Tý", "Tân Sửu", "Nhâm Dần", "Quý Mão", "Giáp Thìn", "Ất Tỵ", "Bính Ngọ", "Đinh Mùi", "Mậu Thân", "Kỷ Dậu", "Canh Tuất", "Tân Hợi", "Nhâm Tý", "Quý Sửu", "Giáp Dần", "Ất Mão", "Bính Thìn", "Đinh Tỵ", "Mậu Ngọ", "Kỷ Mùi", "Canh Thân", "Tân Dậu", "Nhâm Tuất", "Quý Hợi" };
            // Array.IndexOf needs an exact match, including the single space between stem and
            // branch, and gives -1 when canchithang is not in the table.
            int Sothutucmacanchingay = Array.IndexOf(mangCanChi, canchithang);
            int Sothutucmacanchidaivan = 0;
            string Kiemtra = "";

            if (Gioitinh == "Nam")//Nam Dương tùy Can Năm
            {
                switch (CanNam)
                {
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Forward step with one wrap. For example, Quý Hợi (59) plus 2 gives 61,
                        // minus 60 gives 1, which is Ất Sửu. A single subtraction keeps the index
                        // in range only while Sodaivan is at most 60.
                        Sothutucmacanchidaivan = Sothutucmacanchingay + Sodaivan;
                        if (Sothutucmacanchidaivan > 59)
                        {
                            Sothutucmacanchidaivan = Sothutucmacanchidaivan - 60;
                        }
                        Kiemtra = mangCanChi[Sothutucmacanchidaivan];
                        break;
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                    case "Ất":
                    case "Kỷ":
                        if (Sothutucmacanchingay == 0)
                        {
                            Sothutucmacanchingay = 60;
                        }
                        // Backward step with one wrap. For example, Bính Dần (2) minus 5 gives -3,
                        // plus 60 gives 57, which is Canh Thân.
                        Sothutucmacanchidaivan = Sothutucmacanchingay - Sodaivan;
                        if (Sothutucmacanchidaivan < 0)
                        {
                            Sothutucmacanchidaivan = Sothutucmacanchidaivan + 60;
                        }
                        Kiemtra = mangCanChi[Sothutucmacanchidaivan];

                        break;
                    default:
                        break;
                }
            }
            // For a female, the yin year stems step forward and the yang stems step backward,
            // which is the reverse of the male branch above.
            if (Gioitinh == "Nữ")//nữ Âm tùy can năm
            {
                switch (CanNam)
                {
                    case "Ất":
                    case "Kỷ":
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                        Sothutucmacanchidaivan = Sothutucmacanchingay + Sodaivan;
                        if (Sothutucmacanchidaivan > 59)
                        {
                            Sothutucmacanchidaivan = Sothutucmacanchidaivan - 60;
                        }
                        Kiemtra = mangCanChi[Sothutucmacanchidaivan];
                        break;
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        if (Sothutucmacanchingay == 0)
                        {
                            Sothutucmacanchingay = 60;
                        }
                        Sothutucmacanchidaivan = Sothutucmacanchingay - Sodaivan;
                        if (Sothutucmacanchidaivan < 0)
                        {
                            Sothutucmacanchidaivan = Sothutucmacanchidaivan + 60;
                        }
                        Kiemtra = mangCanChi[Sothutucmacanchidaivan];

                        break;
                    default:
                        break;
                }
            }
            return Kiemtra;
        }

        /// <summary>
        /// Joins the hidden-stem strings of the year, month, day and hour branches, in that order,
        /// into one space-separated string.
        /// </summary>
        public string GetCantang()//Tạo chuỗi Can tàng của cả bốn trụ
        {
            string vtCanTang = "";//Can tàng của chi năm, chi tháng, chi ngày, chi giờ
            // Split() with no arguments splits on whitespace, and each part is added back with a
            // trailing space. Unlike the loops in the ThanSatTru methods, commas are not removed
            // here.
            string[] CanTangThang = CanTang(ChiNam).Split();
            foreach (string i in CanTangThang)
            {
                vtCanTang += i + ' ';
            }
            string[] CanTangTu = CanTang(ChiThang).Split();
            foreach (string i in CanTangTu)
            {
                vtCanTang += i + ' ';
            }
            string[] CanTangNgay = CanTang(ChiNgay).Split();
            foreach (string i in CanTangNgay)
            {
                vtCanTang += i + ' ';
            }
            string[] CanTangGio = CanTang(ChiGio).Split();
            foreach (string i in CanTangGio)
            {
                vtCanTang += i + ' ';
            }
            // The result always ends with a space, and an empty part from a doubled space in a
            // CanTang string adds one more space.
            return vtCanTang;
        }

        /// <summary>
        /// Builds the star list for the year pillar. Each check is aimed at ChiNam or at the year
        /// pillar text, with the day stem, the year stem, the branches and the hidden stems as
        /// sources.
        /// </summary>
        public string ThanSatTruNam()
        {
            string Thansat = "";
            // Thansat grows one call at a time, so if any check throws, the empty catch returns
            // only the labels gathered up to that point.
            try
            {
                Thansat = ThienAt(CanNgay, ChiNam);
                Thansat += ThienAt(CanNam, ChiNam);
                Thansat += ThienDuc(ChiThang, CanNam);
                Thansat += ThienDuc(ChiThang, ChiNam);
                Thansat += NguyetDuc(ChiThang, CanNam);
                // The four visible stems followed by every hidden stem from GetCantang, separated
                // by spaces. DucTu and Tamky receive this string.
                string CanTatcaTu = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + GetCantang();
                Thansat += DucTu(ChiThang, CanNam, CanTatcaTu);

                Thansat += VanxuongThaicuc(CanNam, ChiNam);
                Thansat += VanxuongThaicuc(CanNgay, ChiNam);

                Thansat += Loc(CanNgay, ChiNam);

                Thansat += TuongTinh(ChiNam, ChiNam);
                Thansat += TuongTinh(ChiNgay, ChiNam);

                Thansat += TrachMa(ChiNam, ChiNam);
                Thansat += TrachMa(ChiNgay, ChiNam);

                Thansat += KimDu(CanNgay, ChiNam);
                Thansat += Tamky(CanTatcaTu);

                // TuQuan is given the pillar as "stem branch" text, here the year pillar.
                Thansat += TuQuan(CanNam, CanNam + " " + ChiNam);
                Thansat += TuQuan(CanNgay, CanNam + " " + ChiNam);

                Thansat += Hoacai(ChiNgay, ChiNam);

                //Với Cantang trong Chi Năm
                string[] CanTangNamthang = CanTang(ChiNam).Replace(",", "").Split();
                // The commas are removed before splitting, so each token is a bare stem. Each
                // hidden stem of the year branch then takes part in the same checks as a visible
                // stem, with the year branch as the target.
                foreach (string ctr in CanTangNamthang)
                {
                    Thansat += ThienAt(ctr, ChiNam);
                    Thansat += ThienDuc(ChiThang, ctr);
                    Thansat += NguyetDuc(ChiThang, ctr);
                    Thansat += DucTu(ChiThang, ctr, CanTatcaTu);
                    Thansat += VanxuongThaicuc(ctr, ChiNam);
                    Thansat += TuQuan(ctr, CanNam + " " + ChiNam);
                }
                //Với Cantang trong Can ngày
                string[] CanTangNamngay = CanTang(ChiNgay).Replace(",", "").Split();
                // The hidden stems of the day branch are tested against the year branch through
                // the checks that the day stem takes part in above.
                foreach (string ntt in CanTangNamngay)
                {
                    Thansat += ThienAt(ntt, ChiNam);
                    Thansat += VanxuongThaicuc(ntt, ChiNam);
                    Thansat += Loc(ntt, ChiNam);
                    Thansat += KimDu(ntt, ChiNam);
                    Thansat += TuQuan(ntt, CanNam + " " + ChiNam);
                }
                string[] CanTangNam = CanTang(ChiNam).Replace(",", "").Split();
                foreach (string ctg in CanTangNam)
                {
                    Thansat += ThienAt(ctg, ChiNam);
                    Thansat += VanxuongThaicuc(ctg, ChiNam);
                    Thansat += TuQuan(ctg, CanNam + " " + ChiNam);
                }
            }
            catch (Exception)
            {
            }

            // The result is empty when no check matches, and otherwise a list that ends in ", ".
            return Thansat;
        }

        /// <summary>
        /// Builds the star list for the month pillar in the same order as ThanSatTruNam. The target
        /// is ChiThang, the month stem is used in ThienDuc, NguyetDuc and DucTu, and the month
        /// pillar text goes to TuQuan.
        /// </summary>
        public string ThanSatTruThang()
        {
            string Thansat = "";
            // As in ThanSatTruNam, an exception ends the list early and returns the labels
            // gathered so far.
            try
            {
                Thansat = ThienAt(CanNgay, ChiThang);
                Thansat += ThienAt(CanNam, ChiThang);
                Thansat += ThienDuc(ChiThang, CanThang);
                Thansat += ThienDuc(ChiThang, ChiThang);
                Thansat += NguyetDuc(ChiThang, CanThang);

                string CanTatcaTu = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + GetCantang();
                Thansat += DucTu(ChiThang, CanThang, CanTatcaTu);

                Thansat += VanxuongThaicuc(CanNam, ChiThang);
                Thansat += VanxuongThaicuc(CanNgay, ChiThang);

                Thansat += Loc(CanNgay, ChiThang);

                Thansat += TuongTinh(ChiNam, ChiThang);
                Thansat += TuongTinh(ChiNgay, ChiThang);

                Thansat += TrachMa(ChiNam, ChiThang);
                Thansat += TrachMa(ChiNgay, ChiThang);

                Thansat += KimDu(CanNgay, ChiThang);
                Thansat += Tamky(CanTatcaTu);

                Thansat += TuQuan(CanNam, CanThang + " " + ChiThang);
                Thansat += TuQuan(CanNgay, CanThang + " " + ChiThang);

                Thansat += Hoacai(ChiNgay, ChiThang);

                //Với Cantang trong Can Tháng
                string[] CanTangThang = CanTang(ChiThang).Replace(",", "").Split();
                // Only the ThienDuc, NguyetDuc and DucTu checks run for the month branch's hidden
                // stems.
                foreach (string ctr in CanTangThang)
                {
                    Thansat += ThienDuc(ChiThang, ctr);
                    Thansat += NguyetDuc(ChiThang, ctr);
                    Thansat += DucTu(ChiThang, ctr, CanTatcaTu);
                }
                // Với CAN Tàng Trong Can Ngày
                string[] CanTangNgay = CanTang(ChiNgay).Replace(",", "").Split();
                // The day branch's hidden stems are tested against the month branch with the same
                // five checks as in the other pillars.
                foreach (string ntt in CanTangNgay)
                {
                    Thansat += ThienAt(ntt, ChiThang);
                    Thansat += VanxuongThaicuc(ntt, ChiThang);
                    Thansat += Loc(ntt, ChiThang);
                    Thansat += KimDu(ntt, ChiThang);
                    Thansat += TuQuan(ntt, CanThang + " " + ChiThang);
                }
                //Với Cantang trong Can NĂM
                string[] CanTangNam = CanTang(ChiNam).Replace(",", "").Split();
                // The year branch's hidden stems get three checks against the month branch.
                foreach (string ctg in CanTangNam)
                {
                    Thansat += ThienAt(ctg, ChiThang);
                    Thansat += VanxuongThaicuc(ctg, ChiThang);
                    Thansat += TuQuan(ctg, CanThang + " " + ChiThang);
                }
            }
            catch (Exception)
            {
            }
            return Thansat;
        }

        /// <summary>
        /// Builds the star list for the day pillar. It differs from the other pillars in that it
        /// adds KimThan and KhoiCanh on the day pillar text and has no Hoacai check.
        /// </summary>
        public string ThanSatTruNgay()
        {
            string Thansat = "";
            // An exception ends the list early and returns the labels gathered so far.
            try
            {
                Thansat = ThienAt(CanNgay, ChiNgay);
                Thansat += ThienAt(CanNam, ChiNgay);
                Thansat += ThienDuc(ChiThang, CanNgay);
                Thansat += ThienDuc(ChiThang, ChiNgay);
                Thansat += NguyetDuc(ChiThang, CanNgay);

                string CanTatcaTu = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + GetCantang();
                Thansat += DucTu(ChiThang, CanNgay, CanTatcaTu);

                Thansat += VanxuongThaicuc(CanNam, ChiNgay);
                Thansat += VanxuongThaicuc(CanNgay, ChiNgay);

                Thansat += Loc(CanNgay, ChiNgay);
                Thansat += TuongTinh(ChiNam, ChiNgay);
                Thansat += TuongTinh(ChiNgay, ChiNgay);

                Thansat += TrachMa(ChiNam, ChiNgay);
                Thansat += TrachMa(ChiNgay, ChiNgay);

                Thansat += KimDu(CanNgay, ChiNgay);
                Thansat += Tamky(CanTatcaTu);

                Thansat += TuQuan(CanNam, CanNgay + " " + ChiNgay);
                Thansat += TuQuan(CanNgay, CanNgay + " " + ChiNgay);

                // KimThan and KhoiCanh take the whole day pillar as "stem branch" text.
                Thansat += KimThan(CanNgay + " " + ChiNgay);
                Thansat += KhoiCanh(CanNgay + " " + ChiNgay);

                //Với Cantang trong Can Ngày
                string[] CanTangNgay = CanTang(ChiNgay).Replace(",", "").Split();
                // Each hidden stem of the day branch goes through eight checks against the day
                // branch.
                foreach (string ctr in CanTangNgay)
                {
                    Thansat += ThienAt(ctr, ChiNgay);
                    Thansat += ThienDuc(ChiThang, ctr);
                    Thansat += NguyetDuc(ChiThang, ctr);
                    Thansat += DucTu(ChiThang, ctr, CanTatcaTu);
                    Thansat += VanxuongThaicuc(ctr, ChiNgay);
                    Thansat += Loc(ctr, ChiNgay);
                    Thansat += KimDu(ctr, ChiNgay);
                    Thansat += TuQuan(ctr, CanNgay + " " + ChiNgay);
                }
                // Với CAN Tàng Trong Can Ngày
                foreach (string ntt in CanTangNgay)
                {
                    Thansat += ThienAt(ntt, ChiNgay);
                    Thansat += VanxuongThaicuc(ntt, ChiNgay);
                    Thansat += Loc(ntt, ChiNgay);
                    Thansat += KimDu(ntt, ChiNgay);
                    Thansat += TuQuan(ntt, CanNgay + " " + ChiNgay);
                }
                //Với Cantang trong Can NĂM
                string[] CanTangNam = CanTang(ChiNam).Replace(",", "").Split();
                // The year branch's hidden stems get three checks against the day branch.
                foreach (string ctg in CanTangNam)
                {
                    Thansat += ThienAt(ctg, ChiNgay);
                    Thansat += VanxuongThaicuc(ctg, ChiNgay);
                    Thansat += TuQuan(ctg, CanNgay + " " + ChiNgay);
                }
            }
            catch (Exception)
            {
            }
            return Thansat;
        }

        /// <summary>
        /// Builds the star list for the hour pillar. It follows ThanSatTruThang with ChiGio as the
        /// target and the hour stem in ThienDuc, NguyetDuc and DucTu, and it adds KimThan on the
        /// hour pillar and Hoacai from the day branch.
        /// </summary>
        public string ThanSatTruGio()
        {
            string Thansat = "";
            // An exception ends the list early and returns the labels gathered so far.
            try
            {
                Thansat = ThienAt(CanNgay, ChiGio);
                Thansat += ThienAt(CanNam, ChiGio);
                Thansat += ThienDuc(ChiThang, CanGio);
                Thansat += ThienDuc(ChiThang, ChiGio);
                Thansat += NguyetDuc(ChiThang, CanGio);

                string CanTatcaTu = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + GetCantang();
                Thansat += DucTu(ChiThang, CanGio, CanTatcaTu);

                Thansat += VanxuongThaicuc(CanNam, ChiGio);
                Thansat += VanxuongThaicuc(CanNgay, ChiGio);

                Thansat += Loc(CanNgay, ChiGio);

                Thansat += TuongTinh(ChiNam, ChiGio);
                Thansat += TuongTinh(ChiNgay, ChiGio);

                Thansat += TrachMa(ChiNam, ChiGio);
                Thansat += TrachMa(ChiNgay, ChiGio);

                Thansat += KimDu(CanNgay, ChiGio);
                Thansat += Tamky(CanTatcaTu);

                Thansat += TuQuan(CanNam, CanGio + " " + ChiGio);
                Thansat += TuQuan(CanNgay, CanGio + " " + ChiGio);

                // KimThan takes the hour pillar as "stem branch" text.
                Thansat += KimThan(CanGio + " " + ChiGio);
                Thansat += Hoacai(ChiNgay, ChiGio);

                //Với Cantang trong Can Giờ
                string[] CanTangThang = CanTang(ChiGio).Replace(",", "").Split();
                // Only the ThienDuc, NguyetDuc and DucTu checks run for the hour branch's hidden
                // stems.
                foreach (string ctr in CanTangThang)
                {
                    Thansat += ThienDuc(ChiThang, ctr);
                    Thansat += NguyetDuc(ChiThang, ctr);
                    Thansat += DucTu(ChiThang, ctr, CanTatcaTu);
                }
                // Với CAN Tàng Trong Can Ngày
                string[] CanTangNgay = CanTang(ChiNgay).Replace(",", "").Split();
                // The day branch's hidden stems are tested against the hour branch with the same
                // five checks as in the other pillars.
                foreach (string ntt in CanTangNgay)
                {
                    Thansat += ThienAt(ntt, ChiGio);
                    Thansat += VanxuongThaicuc(ntt, ChiGio);
                    Thansat += Loc(ntt, ChiGio);
                    Thansat += KimDu(ntt, ChiGio);
                    Thansat += TuQuan(ntt, CanGio + " " + ChiGio);
                }
                //Với Cantang trong Can NĂM
                string[] CanTangNam = CanTang(ChiNam).Replace(",", "").Split();
                // The year branch's hidden stems get three checks against the hour branch.
                foreach (string ctg in CanTangNam)
                {
                    Thansat += ThienAt(ctg, ChiGio);
                    Thansat += VanxuongThaicuc(ctg, ChiGio);
                    Thansat += TuQuan(ctg, CanGio + " " + ChiGio);
                }
            }
            catch (Exception)
            {
            }
            return Thansat;
        }

        /// <summary>
        /// Joins the labels of the adverse checks for one target branch Chi, using the day stem,
        /// the year and day branches and the day pillar as sources. It has no try/catch, so an
        /// exception from any check, such as KhongVong on a malformed day pillar, reaches the
        /// caller.
        /// </summary>
        public string Hungthan(string Chi, string gioitinh)
        {
            return KinhDuong(CanNgay, Chi) + KiepSat(ChiNam, Chi) + KiepSat(ChiNgay, Chi) + TaiSat(ChiNam, Chi) + VongThan(ChiNam, Chi) + VongThan(ChiNgay, Chi) + NguyenThan(ChiNam, Chi, gioitinh) + CauGiao(ChiNam, Chi, gioitinh) + KhongVong(CanNgay + " " + ChiNgay, Chi) + ThienLaDiaVong(ChiNam, Chi) + ThienLaDiaVong(ChiNgay, Chi) + HamTri(ChiNgay, Chi) + HongDiem(CanNgay, Chi) + HongDiem(CanNam, Chi) + HongLoan(ChiNgay, Chi) + HongLoan(ChiNam, Chi);
        }

        /// <summary>
        /// Each group of three branches maps to one target branch that belongs to the same group.
        /// For example, with the day or year branch Tý, the label is added only when Chi is Thìn.
        /// </summary>
        public string Hoacai(string ChingayhayChinam, string Chi)
        {
            string vtHoacai = "";
            switch (ChingayhayChinam)
            {
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Thìn")
                    {
                        vtHoacai = "H.Cái, ";
                    }
                    break;
                case "Tỵ":
                case "Dậu":
                case "Sửu":
                    if (Chi == "Sửu")
                    {
                        vtHoacai = "H.Cái, ";
                    }
                    break;
                case "Tuất":
                case "Dần":
                case "Ngọ":
                    if (Chi == "Tuất")
                    {
                        vtHoacai = "H.Cái, ";
                    }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Mùi")
                    {
                        vtHoacai = "H.Cái, ";
                    }
                    break;

                default:
                    break;
            }
            return vtHoacai;
        }

        /// <summary>
        /// Each branch at index i (Tý = 0 … Hợi = 11) matches the branch at index (3 − i) mod 12.
        /// For example, Thìn is 4, and (3 − 4 + 12) % 12 = 11, which is Hợi. The relation is
        /// symmetric, so swapping the two arguments gives the same result.
        /// </summary>
        public string HongLoan(string ChingayhayChinam, string Chi)
        {
            string vtHongLoan = "";
            switch (ChingayhayChinam)
            {
                case "Tý":
                    if (Chi == "Mão")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Sửu":
                    if (Chi == "Dần")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Dần":
                    if (Chi == "Sửu")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Mão":
                    if (Chi == "Tý")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Thìn":
                    if (Chi == "Hợi")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Tỵ":
                    if (Chi == "Tuất")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Ngọ":
                    if (Chi == "Dậu")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Mùi":
                    if (Chi == "Thân")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Thân":
                    if (Chi == "Mùi")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Dậu":
                    if (Chi == "Ngọ")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Tuất":
                    if (Chi == "Tỵ")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                case "Hợi":
                    if (Chi == "Thìn")
                    {
                        vtHongLoan = "H.Loan, ";
                    }
                    break;
                default:
                    break;
            }
            return vtHongLoan;
        }

        /// <summary>
        /// Giáp and Ất share Ngọ, and each other stem has its own branch. An unlisted stem returns
        /// an empty string.
        /// </summary>
        public string HongDiem(string CanngayhayCannam, string Chi)
        {
            string vtHongdiem = "";
            switch (CanngayhayCannam)
            {
                case "Giáp":
                case "Ất":
                    if (Chi == "Ngọ")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Bính":
                    if (Chi == "Dần")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Đinh":
                    if (Chi == "Mùi")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Mậu":
                    if (Chi == "Tý")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Kỷ":
                    if (Chi == "Thìn")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Canh":
                    if (Chi == "Tuất")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Tân":
                    if (Chi == "Dậu")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Nhâm":
                    if (Chi == "Tỵ")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                case "Quý":
                    if (Chi == "Thân")
                    {
                        vtHongdiem = "H.Diễm, ";
                    }
                    break;
                default:
                    break;
            }
            return vtHongdiem;
        }

        /// <summary>
        /// Uses the same three-branch groups as Hoacai, but here each group maps to a branch
        /// outside it: Dậu, Ngọ, Mão or Tý.
        /// </summary>
        public string HamTri(string ChingayhayChinam, string Chi)
        {
            string vtHamtri = "";
            switch (ChingayhayChinam)
            {
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Dậu")
                    {
                        vtHamtri = "H.Trì, ";
                    }
                    break;
                case "Tỵ":
                case "Dậu":
                case "Sửu":
                    if (Chi == "Ngọ")
                    {
                        vtHamtri = "H.Trì, ";
                    }
                    break;
                case "Tuất":
                case "Dần":
                case "Ngọ":
                    if (Chi == "Mão")
                    {
                        vtHamtri = "H.Trì, ";
                    }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Tý")
                    {
                        vtHamtri = "H.Trì, ";
                    }
                    break;
                default:
                    break;
            }
            return vtHamtri;
        }

        /// <summary>
        /// Matches the whole pillar text against twelve fixed pillars, so the stem and branch must
        /// be separated by exactly one space.
        /// </summary>
        public string Amduongsailech(string CanChi)
        {
            string vtDuongsai = "";
            switch (CanChi)
            {
                case "Bính Tý":
                case "Mậu Dần":
                case "Tân Mão":
                case "Tân Dậu":
                case "Quý Hợi":
                case "Đinh Sửu":
                case "Bính Ngọ":
                case "Đinh Mùi":
                case "Mậu Thân":
                case "Nhâm Thìn":
                case "Nhâm Tuất":
                case "Quý Tỵ":
                    vtDuongsai = "Âm-Dương SL, ";
                    break;
                default:
                    break;
            }
            return vtDuongsai;
        }

        /// <summary>
        /// Matches the day pillar text against ten fixed pillars.
        /// </summary>
        public string ThapAcDaiBai(string CanChiNgay)
        {
            string vtDaiBaiAc = "";
            switch (CanChiNgay)
            {
                case "Giáp Thìn":
                case "Nhâm Thân":
                case "Bính Thân":
                case "Canh Thìn":
                case "Ất Tỵ":
                case "Đinh Hợi":
                case "Mậu Tuất":
                case "Quý Hợi":
                case "Tân Tỵ":
                case "Kỷ Sửu":
                    vtDaiBaiAc = "T.Ác Đ.Bại, ";
                    break;
                default:
                    break;
            }
            return vtDaiBaiAc;
        }

        /// <summary>
        /// The pillar comes from the parameter, but the season is read from the ChiThang field.
        /// Each pair of pillars matches only in one run of three month branches, such as Canh Thân
        /// or Tân Dậu in Dần, Mão or Thìn months.
        /// </summary>
        public string TuPhe(string CanChiNgay)
        {
            string vtTuphe = "";
            switch (CanChiNgay)
            {
                case "Canh Thân":
                case "Tân Dậu":
                    if (ChiThang == "Dần" | ChiThang == "Mão" | ChiThang == "Thìn")
                    {
                        vtTuphe = "Tứ Phế, ";
                    }
                    break;
                case "Giáp Dần":
                case "Ất Mão":
                    if (ChiThang == "Thân" | ChiThang == "Dậu" | ChiThang == "Tuất")
                    {
                        vtTuphe = "Tứ Phế, ";
                    }
                    break;
                case "Đinh Tỵ":
                case "Bính Ngọ":
                    if (ChiThang == "Hợi" | ChiThang == "Tý" | ChiThang == "Sửu")
                    {
                        vtTuphe = "Tứ Phế, ";
                    }
                    break;
                case "Nhâm Tý":
                case "Quý Hợi":
                    if (ChiThang == "Tỵ" | ChiThang == "Ngọ" | ChiThang == "Mùi")
                    {
                        vtTuphe = "Tứ Phế, ";
                    }
                    break;
                default:
                    break;
            }
            return vtTuphe;
        }

        /// <summary>
        /// Thìn and Tỵ match each other with the label "T.La", and Tuất and Hợi match each other
        /// with the label "Đ.Võng". Every other pair returns an empty string.
        /// </summary>
        public string ThienLaDiaVong(string ChingayhayChinam, string Chi)
        {
            string vtLadia = "";
            switch (ChingayhayChinam)
            {
                case "Thìn":
                    if (Chi == "Tỵ")
                    {
                        vtLadia = "T.La, ";
                    }
                    break;
                case "Tỵ":
                    if (Chi == "Thìn")
                    {
                        vtLadia = "T.La, ";
                    }
                    break;
                case "Tuất":
                    if (Chi == "Hợi")
                    {
                        vtLadia = "Đ.Võng, ";
                    }
                    break;
                case "Hợi":
                    if (Chi == "Tuất")
                    {
                        vtLadia = "Đ.Võng, ";
                    }
                    break;
                default:
                    break;
            }
            return vtLadia;
        }

        /// <summary>
        /// Each ten-day cycle, listed by its Giáp day pillar, marks two empty branches. A day
        /// pillar is first taken back to the Giáp day that begins its cycle: its branch steps back
        /// as many places as its stem lies after Giáp.
        /// </summary>
        public string KhongVong(string CanChingay, string Chi)
        {
            string vtKhongvong = "";
            // The stem and branch tables are in cycle order, and their indexes are used for the
            // step back to the Giáp day.
            string[] can = { "Giáp", "Ất", "Bính", "Đinh", "Mậu", "Kỷ", "Canh", "Tân", "Nhâm", "Quý" };
            string[] chi = { "Tý", "Sửu", "Dần", "Mão", "Thìn", "Tỵ", "Ngọ", "Mùi", "Thân", "Dậu", "Tuất", "Hợi" };
            // Split() on whitespace expects "stem branch". Text with fewer than two parts makes
            // canchi[1] throw, and this method has no catch.
            string[] canchi = CanChingay.Split();
            // The +12 keeps the index non-negative before the modulo. For example, Quý Sửu gives 1
            // − 9 + 12 = 4, which is Thìn, so the cycle is Giáp Thìn and Dần and Mão are empty.
            // Bính Dần gives 2 − 2 = 0, which is Giáp Tý, so Tuất and Hợi are empty.
            CanChingay = "Giáp " + chi[(Array.IndexOf(chi, canchi[1]) - Array.IndexOf(can, canchi[0]) + 12) % 12];
            // A real pillar always lands on one of the six Giáp cases. A stem and branch of
            // different parity gives an odd branch index, matches no case, and returns an empty
            // string.
            switch (CanChingay)
            {
                case "Giáp Tý":
                    if (Chi == "Tuất" | Chi == "Hợi")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                case "Giáp Tuất":
                    if (Chi == "Thân" | Chi == "Dậu")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                case "Giáp Thân":
                    if (Chi == "Ngọ" | Chi == "Mùi")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                case "Giáp Ngọ":
                    if (Chi == "Thìn" | Chi == "Tỵ")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                case "Giáp Thìn":
                    if (Chi == "Dần" | Chi == "Mão")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                case "Giáp Dần":
                    if (Chi == "Tý" | Chi == "Sửu")
                    {
                        vtKhongvong = "K.Vong, ";
                    }
                    break;
                default:
                    break;
            }
            return vtKhongvong;
        }

        /// <summary>
        /// Each stem maps to one branch. Bính and Mậu share Ngọ, and Đinh and Kỷ share Tỵ. At most
        /// one test can match, so the order of the if statements does not change the result.
        /// </summary>
        public string KinhDuong(string Canngay, string Chi)
        {
            string vtKinhduong = "";
            try
            {
                if (Canngay == "Giáp" && Chi == "Mão")
                {
                    vtKinhduong = "K.Dương, ";
                }
                // In C# the | operator binds tighter than &&, so this test reads as (Bính or Mậu)
                // and Ngọ. The test for Đinh or Kỷ with Tỵ works the same way.
                if (Canngay == "Bính" | Canngay == "Mậu" && Chi == "Ngọ")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Canh" && Chi == "Dậu")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Nhâm" && Chi == "Tý")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Ất" && Chi == "Dần")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Đinh" | Canngay == "Kỷ" && Chi == "Tỵ")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Tân" && Chi == "Thân")
                {
                    vtKinhduong = "K.Dương, ";
                }
                if (Canngay == "Quý" && Chi == "Hợi")
                {
                    vtKinhduong = "K.Dương, ";
                }
            }
            catch (Exception)
            {
            }
            return vtKinhduong;
        }
    }
}
