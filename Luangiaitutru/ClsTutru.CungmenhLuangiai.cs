/*
 * Derives three readings for a birth chart held on the partial ClsTutru instance. GetCungmenh
 * finds a palace branch from the birth hour and the solar-term month, stores its name in Vitri,
 * and returns it with a stem taken from the year. GetThainguyen builds a pillar from a date 300
 * days before birth, and GetThainguyen1 formats cld.Thainguyen with its nạp âm. Luangiai scores
 * the chart's stems and branches against the day stem, weighted by the month branch, and labels
 * the day master's strength.
 */
using System;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        // Kiểm tra vị trí cung mệnh
        public string GetCungmenh(int d, int m, int y, int TimeZone = 7, string Giosinh = "0")
        {
            // Can is indexed by a count taken modulo 10 in the return statement, so the stem
            // formula relies on its order from Giáp to Quý.
            string[] Can = new string[]
            {
                "Giáp", "Ất", "Bính", "Đinh",
                "Mậu", "Kỷ", "Canh", "Tân",
                "Nhâm", "Quý"
            };

            // chiCungmenh runs backwards through the twelve branches from Tý, with index 0 as Tý
            // and index 10 as Dần; both the month arithmetic and the stem formula below assume
            // this order.
            string[] chiCungmenh = new string[]
            {
                "Tý", "Hợi", "Tuất", "Dậu",
                "Thân", "Mùi", "Ngọ", "Tỵ",
                "Thìn", "Mão", "Dần", "Sửu"
            };

            // Both start at 0. vitriGio keeps 0 when Giosinh matches none of the hour strings, and
            // index is always overwritten by the month step.
            var vitriGio = 0;
            var index = 0;

            // vitriGio is the offset into chiCungmenh for the two-hour branch that holds the birth
            // hour; "23" and "0" share Tý because that branch straddles midnight. The sequence
            // runs backwards (Tý 3, Sửu 2, Dần 1, Mão 0, then 11 down to 4), matching the reversed
            // order of chiCungmenh.
            if (Giosinh == "23" || Giosinh == "0")// Ty
            {
                // The default Giosinh of "0" lands here.
                vitriGio = 3;
            }
            if (Giosinh == "1" || Giosinh == "2")// Suu
            {
                vitriGio = 2;
            }
            if (Giosinh == "3" || Giosinh == "4")// Dan
            {
                vitriGio = 1;
            }
            if (Giosinh == "5" || Giosinh == "6")// Mao
            {
                vitriGio = 0;
            }
            if (Giosinh == "7" || Giosinh == "8")//Thin
            {
                vitriGio = 11;
            }
            if (Giosinh == "9" || Giosinh == "10")//Ty
            {
                vitriGio = 10;
            }
            if (Giosinh == "11" || Giosinh == "12")//Ngo
            {
                vitriGio = 9;
            }
            if (Giosinh == "13" || Giosinh == "14")//Mui
            {
                vitriGio = 8;
            }
            if (Giosinh == "15" || Giosinh == "16")//Than
            {
                vitriGio = 7;
            }
            if (Giosinh == "17" || Giosinh == "18")//Dau
            {
                vitriGio = 6;
            }
            if (Giosinh == "19" || Giosinh == "20")//Tuat
            {
                vitriGio = 5;
            }
            if (Giosinh == "21" || Giosinh == "22")//Hoi
            {
                vitriGio = 4;
            }
            // Convert.ToInt32 throws FormatException if Giosinh is not numeric, so any hour string
            // outside "0".."23" fails here rather than defaulting; hours matched by none of the
            // checks above leave vitriGio at 0, the Mão offset.
            // The month and year of the chart's own month and year pillars, which change at the
            // solar terms (the year at Lập xuân).
            cld.Lichtietkhi(d, m, y, Convert.ToInt32(Giosinh), 0, TimeZone);
            // These are read right after Lichtietkhi so that both values belong to this date;
            // reading them earlier would pick up whatever cld held from a previous computation.
            var thang = cld.sothang;
            var nams = cld.sonam;
            // index counts from the birth-hour branch forward to the month: (thang-1) - vitriGio
            // when that is non-negative, else wraps by 12. Example: thang=2, vitriGio=3 gives
            // 11-(3-2) = 10, "Dần". This keeps index in 0..11 only while thang is 1..12 and
            // vitriGio is 0..11.
            if ((thang - 1) >= vitriGio)
            {
                index = (thang - 1) - vitriGio;
            }
            else
            {
                index = (11 - (vitriGio - thang));
            }
            // Continuing the worked example, index 10 yields "Dần", which sets Vitri to "Thiên
            // Quyền".
            var vitritk = chiCungmenh[index];
            // The chain names all twelve entries of chiCungmenh, so Vitri is always assigned here;
            // callers get it as instance state alongside the returned "stem branch" string.
            if (vitritk == "Tý")
            {
                Vitri = "Thiên Quý";
            }
            else if (vitritk == "Sửu")
            {
                Vitri = "Thiên Ách";
            }
            else if (vitritk == "Dần")
            {
                Vitri = "Thiên Quyền";
            }
            else if (vitritk == "Mão")
            {
                Vitri = "Thiên Xích";
            }
            else if (vitritk == "Thìn")
            {
                Vitri = "Thiên Như";
            }
            else if (vitritk == "Tỵ")
            {
                Vitri = "Thiên Văn";
            }
            else if (vitritk == "Ngọ")
            {
                Vitri = "Thiên Phúc";
            }
            else if (vitritk == "Mùi")
            {
                Vitri = "Thiên Trạch";
            }
            else if (vitritk == "Thân")
            {
                Vitri = "Thiên Cơ";
            }
            else if (vitritk == "Dậu")
            {
                Vitri = "Thiên Bí";
            }
            else if (vitritk == "Tuất")
            {
                Vitri = "Thiên Ất";
            }
            else if (vitritk == "Hợi")
            {
                Vitri = "Thiên Thọ";
            }
            // Stem of the palace: (nams*12 + month + 3) % 10 picks from Can, with the palace's
            // month counted forward from Dần (Dần 1 … Tý 11, Sửu 12), which is (22 - index) % 12 + 1.
            // Example: nams=2024, Dần (index 10) gives (24288+1+3)%10 = 2, "Bính". nams must be
            // non-negative or the modulo goes negative and the lookup throws.
            return Can[(nams * 12 + ((22 - index) % 12 + 1) + 3) % 10] + " " + vitritk;
        }

        // Tính ngày thai nguyên
        public string GetThainguyen(int gio, DateTime ngaysinh, int timezone)
        {
            // DateTime carries the 300-day step across month and year boundaries. A birth on
            // 2024-03-01 gives 2023-05-06, counting the 29 days of February 2024.
            DateTime ngaytinh = ngaysinh.AddDays(-300);
            // Only the Day of ngaytinh reaches Getcanchi. Its month is replaced by thangtinh from
            // Getsothangtk, and its year by the lunar year from the next line.
            int thangtinh = cld.Getsothangtk(ngaytinh.Day, ngaytinh.Month, ngaytinh.Year, gio, 22, timezone);
            var namtinh = Convert.ToInt32(cld.GetLunarYear(ngaytinh.Day, ngaytinh.Month, ngaytinh.Year, timezone));
            // Nếu tháng Giêng đẻ đã sang năm mới
            if (thangtinh == 12)
            {
                // Month 12 moves the year forward by one before the pillar is built; every other
                // month keeps the lunar year as returned.
                namtinh++;
            }
            return cld.Getcanchi(ngaytinh.Day, thangtinh, namtinh, gio, timezone, "ngay");
        }

        public string GetThainguyen1(int gio, DateTime ngaysinh, int timezone)
        {
            // Reads cld.Thainguyen as it currently stands and appends its nạp âm in parentheses
            // with no space between them.
            return cld.Thainguyen + "(" + GetNapAm(cld.Thainguyen) + ")";
        }
        public string Luangiai()
        {
            // Getmua's text sits between the fixed prefix and the strength label, which is
            // appended at the end with no separator.
            var luangiai = "* Nhật chủ sinh " + Getmua(ChiThang, CanNgay);
            // The scored tokens are joined with single spaces: year stem and branch, month stem
            // and branch, day branch, hour stem and branch, then GetCantang's text. CanNgay only
            // selects the case below and is not itself a token.
            var canchi_tong = CanNam + " " + ChiNam + " " + CanThang + " " + ChiThang + " " + ChiNgay + " " + CanGio + " " + ChiGio + " " + GetCantang();
            // Each total is the sum of GetDiemvuong(ChiThang, token) over the tokens on its side,
            // so a token that appears twice adds twice.
            double tong_vuong = 0;
            double tong_nhuoc = 0;

            string[] canChis;
            // Kiem tra luong khi
            switch (CanNgay)
            {
                case "Giáp":
                case "Ất": // Tam hợp quan sát tháng				
                    // Split() cuts on whitespace, so adjacent spaces yield empty strings. These,
                    // and any token not named in a case, fall to default and score nothing.
                    canChis = canchi_tong.Split();
                    foreach (var v in canChis)
                    {
                        switch (v)
                        {
                            case "Giáp":
                            case "Nhâm":
                            case "Ất":
                            case "Tý":
                            case "Mão":
                            case "Dần":
                            case "Quý":
                            case "Hợi":
                                // Every token's weight comes from the month branch ChiThang, so
                                // the same tokens score differently under a different month.
                                tong_vuong += GetDiemvuong(ChiThang, v);
                                break;
                            case "Canh":
                            case "Thân":
                            case "Thìn":
                            case "Tuất":
                            case "Bính":
                            case "Đinh":
                            case "Tỵ":
                            case "Kỷ":
                            case "Tân":
                            case "Dậu":
                            case "Mậu":
                            case "Ngọ":
                            case "Sửu":
                            case "Mùi":
                                tong_nhuoc += GetDiemvuong(ChiThang, v);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "Bính":
                case "Đinh": // Xem ke hinh

                    // For Bính and Đinh the supporting set is the fire and wood stems and
                    // branches.
                    canChis = canchi_tong.Split();

                    foreach (var v in canChis)
                    {
                        switch (v)
                        {
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Tỵ":
                            case "Ất":
                                tong_vuong += GetDiemvuong(ChiThang, v);
                                break;
                            case "Nhâm":
                            case "Thìn":
                            case "Tuất":
                            case "Thân":
                            case "Canh":
                            case "Quý":
                            case "Hợi":
                            case "Mậu":
                            case "Dậu":
                            case "Sửu":
                            case "Mùi":
                            case "Tân":
                            case "Tý":
                            case "Kỷ":
                                tong_nhuoc += GetDiemvuong(ChiThang, v);
                                break;
                            default:
                                break;
                        }
                    }

                    break;
                case "Kỷ":
                case "Mậu": // Xem ky tuat
                    // For Kỷ and Mậu the supporting set is the earth and fire stems and branches.
                    canChis = canchi_tong.Split();

                    foreach (var v in canChis)
                    {
                        switch (v)
                        {
                            case "Mậu":
                            case "Sửu":
                            case "Mùi":
                            case "Ngọ":
                            case "Kỷ":
                            case "Tỵ":
                            case "Thìn":
                            case "Tuất":
                            case "Bính":
                            case "Đinh":
                                tong_vuong += GetDiemvuong(ChiThang, v);
                                break;
                            case "Dậu":
                            case "Dần":
                            case "Mão":
                            case "Tân":
                            case "Quý":
                            case "Hợi":
                            case "Ất":
                            case "Tý":
                            case "Thân":
                            case "Giáp":
                            case "Canh":
                            case "Nhâm":
                                tong_nhuoc += GetDiemvuong(ChiThang, v);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "Canh":
                case "Tân": // xem tu tinh
                    // For Canh and Tân the supporting set is the metal and earth stems and
                    // branches.
                    canChis = canchi_tong.Split();

                    foreach (var v in canChis)
                    {
                        switch (v)
                        {
                            case "Canh":
                            case "Thân":
                            case "Thìn":
                            case "Tuất":
                            case "Tân":
                            case "Dậu":
                            case "Mậu":
                            case "Sửu":
                            case "Mùi":
                            case "Kỷ":
                                tong_vuong += GetDiemvuong(ChiThang, v);
                                break;
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Nhâm":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Quý":
                            case "Hợi":
                            case "Tỵ":
                            case "Ất":
                            case "Tý":
                                tong_nhuoc += GetDiemvuong(ChiThang, v);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case "Nhâm":
                case "Quý": // Xemthi huu
                    // For Nhâm and Quý the supporting set is the water and metal stems and
                    // branches.
                    canChis = canchi_tong.Split();

                    foreach (var v in canChis)
                    {
                        switch (v)
                        {
                            case "Nhâm":
                            case "Canh":
                            case "Thân":
                            case "Quý":
                            case "Hợi":
                            case "Tân":
                            case "Dậu":
                            case "Tý":
                                tong_vuong += GetDiemvuong(ChiThang, v);
                                break;
                            case "Thìn":
                            case "Tuất":
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Mậu":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Sửu":
                            case "Mùi":
                            case "Tỵ":
                            case "Ất":
                            case "Kỷ":
                                tong_nhuoc += GetDiemvuong(ChiThang, v);
                                break;
                            default:
                                break;
                        }
                    }
                    break;
            }
            // Totals are rounded to int by Convert.ToInt32, with midpoints going to the even
            // number, and then divided with integer division. Example: vượng 9 against nhược 3
            // gives 9/3=3 ≥ 3, "Cực Vượng". Against 4, 3 < 4 but 9/2=4 ≥ 4, "Vượng". Against 5,
            // "Hơi Vượng".
            if (Convert.ToInt32(tong_vuong) > Convert.ToInt32(tong_nhuoc))
            {
                if ((Convert.ToInt32(tong_vuong) / 3) >= Convert.ToInt32(tong_nhuoc))
                {
                    luangiai += "Cực Vượng";
                }
                else if ((Convert.ToInt32(tong_vuong) / 2) >= Convert.ToInt32(tong_nhuoc))
                {
                    luangiai += "Vượng";
                }
                else
                {
                    luangiai += "Hơi Vượng";
                }
            }
            else
            { // Nhuoc hown vuong
                // The weak side uses the same thresholds mirrored: the middle band reads "Nhược"
                // and the closest band reads "Hơi Nhược", as on the strong side.
                if ((Convert.ToInt32(tong_nhuoc) / 3) >= Convert.ToInt32(tong_vuong))
                {
                    // When both totals are 0, 0/3=0 ≥ 0, so an empty score reads "Cực Nhược".
                    luangiai += "Cực Nhược";
                }
                else if ((Convert.ToInt32(tong_nhuoc) / 2) >= Convert.ToInt32(tong_vuong))
                {
                    luangiai += "Nhược";
                }
                else
                {
                    // Equal totals take the weak side. For 5 and 5, 5/3=1 and 5/2=2 are both below
                    // 5, so the label is "Hơi Nhược".
                    luangiai += "Hơi Nhược";
                }
            }

            return luangiai;
        }
    }
}
