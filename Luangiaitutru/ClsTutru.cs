/*
 * Grades a chart's pattern and picks its Dungthan using string rules over the Can and Chi values
 * and the Diem score fields held on the class. GetCachcucthanhbai and GetDungthan both start from
 * the pattern name returned by GetCachCuc(ChiThang, CanNgay) and the strength label from
 * NhatchuVuongSuy. They then branch on presence tests such as Quan, An or Ty, run with CanNgay
 * against CanNam, CanThang and CanGio, and on the scores. Both call GetDiachilucXung and
 * GetDiachiTamhinh on the four Chi values, and they treat a non-empty result as a break of the
 * pattern. GetDungthan also writes Dungthan, Kythan and LuanDungthan as side effects, while
 * GetDiachihop and GetDiachiluchop only scan a space-separated list and return text. Every public
 * method here swallows exceptions and returns whatever text it had built so far.
 */
using System;
using System.Linq;
using Forms9Patch;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        public int Giosinh, Sotuoidaivan, Sothangdaivan, Songaydaivan, Sonamdaivan = 0;
        public int SoCanthang, SoChithang = 0;
        /// <summary>
        /// GetCachcucthanhbai and GetDungthan read these scores but never assign them, so they must
        /// be filled before either method runs. Most tests count a score above 5 as strong, and the
        /// weak Tài tests use 6 or more. For example, Diemtai 6 passes both Diemtai &gt; 5 and
        /// Diemtai &gt;= 6, while 5 passes neither.
        /// </summary>
        public int Diemtai, Diemthientai, Diemthuong, Diemthuc, Diemquan, Diemsat, Dieman, Diemkieu = 0;
        /// <summary>
        /// Read only by GetDungthan, where DiemTy + DiemKien is weighed against Diemquan to decide
        /// whether Quan becomes Dungthan for a strong Chánh-Quan-Cách chart.
        /// </summary>
        public int DiemTy, DiemKien = 0;
        public double DiemKim, DiemMoc, DiemThuy, DiemHoa, DiemTho = 0;
        private int endhour, totalday, totalhour;
        private long ngay, thang, nam;
        public int moc, thuy, kim, hoa, tho = 0;

        /// <summary>
        /// Returns one line judging whether the chart keeps or loses its pattern. It reads CanNgay,
        /// ChiThang, the other Can and Chi values and the Diem scores, and assigns no fields. When
        /// no rule below fits, the heading built first is returned unchanged. That includes a
        /// pattern outside the six handled cases and a strength label outside the six listed.
        /// </summary>
        public string GetCachcucthanhbai()
        {
            string s = "";
            // CanNgay is left out of this list and is passed separately, as the first argument, to
            // each presence test such as Quan, An or Ty.
            string danhsachCan = CanNam + " " + CanThang + " " + CanGio;
            // All four Chi values, ChiNgay included, are joined by single spaces so that Split()
            // in the helpers yields one token for each.
            string danhsachChi = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiGio;
            try
            {
                // This default result survives when the pattern is not one of the six cases or no
                // branch below assigns s. One example is a strong Chánh-Tài-Cách chart with
                // Diemtai 7 but no Quan.
                s = "- Nhật Chủ <b>" + CanNgay + "</b> sinh tháng " + ChiThang;
                // GetCachCuc is called once here, and the case labels must match its returned text
                // character for character, or no case runs.
                switch (GetCachCuc(ChiThang, CanNgay))
                {
                    case "Chánh-Quan-Cách":
                        // Any clash or punishment among the four Chi values breaks the pattern
                        // before strength is looked at. The check relies only on the helper
                        // returning a non-empty string.
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Chánh-Quan-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else if (Sat(CanNgay, danhsachCan))
                        {
                            // Reached only when there is no clash or punishment. Here the mere
                            // presence of Sat among the three stems fails the pattern, a test the
                            // other five cases do not make.
                            s = "Thất cách 'Chánh-Quan-Cách'(Quan-Sát hỗn tạp).";
                        }
                        else
                        {
                            // The three strong labels share one branch and the three weak labels
                            // share another. Any other label from NhatchuVuongSuy leaves s at its
                            // default.
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    // Either kind of Tài among the three stems is enough, and ||
                                    // skips ChinhTai once ThienTai is true.
                                    if (ThienTai(CanNgay, danhsachCan) || ChinhTai(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc cách 'Chánh-Quan-Cách'(Thân Vượng có Tài sinh Quan).";
                                    }
                                    else
                                    {
                                        s = "Thất cách 'Chánh-Quan-Cách'(Thân Vượng không có Tài sinh Quan).";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    // For a weak chart, An or Kieu among the stems gains the
                                    // pattern; otherwise it is lost.
                                    if (An(CanNgay, danhsachCan) || Kieu(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Chánh-Quan-Cách'(Thân Nhược có Ấn hộ thân)";
                                    }
                                    else
                                    {
                                        s = "Thất cách 'Chánh-Quan-Cách'(Thân Nhược không có Ấn hộ Thân).";
                                    }
                                    break;
                            }
                        }
                        break;
                    // Unlike Chánh-Quan-Cách, this case makes no Sat presence test before strength
                    // is judged, and Diemsat enters only in the weak branch.
                    case "Chánh-Tài-Cách":
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Chánh-Tài-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else
                        {
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    // Quan together with a Tài score of 6 or more gains the
                                    // pattern. With Quan but Diemtai 5, this test fails and the
                                    // next two branches apply.
                                    if (Quan(CanNgay, danhsachCan) && Diemtai > 5)
                                    {
                                        s = "Đắc 'Chánh-Tài-Cách' (Thân Vượng Tài cường gặp Quan tinh)";
                                    }
                                    else if (Diemtai <= 5 && ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Chánh-Tài-Cách'(Thân Cường, Tài nhược có Thực-Thương sinh Tài)";
                                    }
                                    else if (Diemtai <= 5)
                                    {
                                        // Needs both Ty and Kiep present. With only one of them,
                                        // or with Diemtai above 5 but no Quan, s keeps its default
                                        // heading.
                                        if (Ty(CanNgay, danhsachCan) && Kiep(CanNgay, danhsachCan)) s = "Đắc 'Chánh-Tài-Cách'(Thân Cường, Tài nhược có nhiều Tỷ-Kiếp đôạt Tài)";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    // A weak chart is judged only when Diemtai is 6 or more. With
                                    // 5 or less nothing is assigned and the heading is returned.
                                    if (Diemtai >= 6)
                                    {
                                        if (An(CanNgay, danhsachCan)) s = "Đắc 'Chánh-Tài-Cách'(Thân Nhược Tài Cường có Ấn hộ thân)";
                                        // Tỷ/Kiếp support is tested only when Ấn is absent.
                                        else if (Ty(CanNgay, danhsachCan) || Kiep(CanNgay, danhsachCan))
                                        {
                                            s = "Đắc 'Chánh-Tài-Cách'(Thân Nhược Tài Cường có Tỷ-Kiếp hộ thân)";
                                        }
                                        else if (Diemsat >= 6)
                                        {
                                            // When An, Ty and Kiep are all absent, a Sát score of
                                            // 6 or more picks this message over the plain loss
                                            // message below.
                                            s = "Thất cách 'Chánh-Tài-Cách'(Thân Nhược Tài-Sát Cường khắc sát thân)";
                                        }
                                        else
                                        {
                                            s = "Thất cách'Chánh-Tài-Cách'(Thân Nhược Tài Cường không có Ấn-Tỷ hộ thân).";
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    // Same rules and thresholds as Chánh-Tài-Cách, differing only in the pattern
                    // name inside each message, so a change to one case has to be copied to the
                    // other to keep them in step.
                    case "Phiến-Tài-Cách":
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Phiến-Tài-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else
                        {
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    if (Quan(CanNgay, danhsachCan) && Diemtai > 5)
                                    {
                                        s = "Đắc 'Phiến-Tài-Cách' (Thân Vượng Tài cường gặp Quan tinh)";
                                    }
                                    else if (Diemtai <= 5 && ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Phiến-Tài-Cách'(Thân Cường, Tài nhược có Thực-Thương sinh Tài)";
                                    }
                                    else if (Diemtai <= 5)
                                    {
                                        if (Ty(CanNgay, danhsachCan) && Kiep(CanNgay, danhsachCan)) s = "Đắc 'Phiến-Tài-Cách'(Thân Cường, Tài nhược có nhiều Tỷ-Kiếp đôạt Tài)";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    if (Diemtai >= 6)
                                    {
                                        if (An(CanNgay, danhsachCan)) s = "Đắc 'Phiến-Tài-Cách'(Thân Nhược Tài Cường có Ấn hộ thân)";
                                        else if (Ty(CanNgay, danhsachCan) || Kiep(CanNgay, danhsachCan))
                                        {
                                            s = "Đắc 'Phiến-Tài-Cách'(Thân Nhược Tài Cường có Tỷ-Kiếp hộ thân)";
                                        }
                                        else if (Diemsat >= 6)
                                        {
                                            s = "Thất cách 'Phiến-Tài-Cách'(Thân Nhược Tài-Sát Cường khắc sát thân)";
                                        }
                                        else
                                        {
                                            s = "Thất cách'Phiến-Tài-Cách'(Thân Nhược Tài Cường không có Ấn-Tỷ hộ thân).";
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    // The Ấn patterns weigh the Quan and Sát scores against Dieman before any
                    // presence test is made.
                    case "Chánh-Ấn-Cách":
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Chánh-Ấn-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else
                        {
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    // Strong chart: the combined Quan and Sát score must exceed
                                    // Dieman. For example, Diemquan 3 and Diemsat 3 against Dieman
                                    // 5 give 6 > 5, and the pattern is gained.
                                    if (Diemquan + Diemsat > Dieman)
                                    {
                                        s = "Đắc 'Chánh-Ấn-Cách' (Thân Vượng Ấn yếu có Quan-Sát mạnh)";
                                    }
                                    else if (Dieman > 5 && ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Chánh-Ấn-Cách'(Thân Cường, Ấn cường có Thực-Thương tiết Thân)";
                                    }
                                    else if (Diemtai > 5 && Dieman > 5)
                                    {
                                        s = "Đắc 'Chánh-Ấn-Cách'(Thân Cường, Ấn cường có Tài cường phá Ấn)";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    // The bound here is a strict < 5. With Diemtai 6 and Dieman 5
                                    // this test fails, and only the Sát-with-Quan test below can
                                    // assign s.
                                    if (Diemtai > 5 && Dieman < 5)
                                    {
                                        s = "Thất cách'Chánh-Ấn-Cách'(Thân Nhược Ấn nhược, Tài Cường phá Ấn).";
                                    }
                                    else if (Diemsat > 5 && Quan(CanNgay, danhsachCan))
                                    {
                                        s = "Thất cách'Chánh-Ấn-Cách'(Thân Nhược Sát mạnh lại gặp Quan tinh).";
                                    }
                                    break;
                            }
                        }
                        break;
                    // Mirrors Chánh-Ấn-Cách rule for rule, changing only the name inside the
                    // messages.
                    case "Phiến-Ấn-Cách":
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Phiến-Ấn-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else
                        {
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    if (Diemquan + Diemsat > Dieman)
                                    {
                                        s = "Đắc 'Phiến-Ấn-Cách' (Thân Vượng Ấn yếu có Quan-Sát mạnh)";
                                    }
                                    else if (Dieman > 5 && ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Phiến-Ấn-Cách'(Thân Cường, Ấn cường có Thực-Thương tiết Thân)";
                                    }
                                    else if (Diemtai > 5 && Dieman > 5)
                                    {
                                        s = "Đắc 'Phiến-Ấn-Cách'(Thân Cường, Ấn cường có Tài cường phá Ấn)";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    if (Diemtai > 5 && Dieman < 5)
                                    {
                                        s = "Thất cách'Phiến-Ấn-Cách'(Thân Nhược Ấn nhược, Tài Cường phá Ấn).";
                                    }
                                    else if (Diemsat > 5 && Quan(CanNgay, danhsachCan))
                                    {
                                        s = "Thất cách'Phiến-Ấn-Cách'(Thân Nhược Sát mạnh lại gặp Quan tinh).";
                                    }
                                    break;
                            }
                        }
                        break;
                    // Only the shared clash and punishment check writes a loss message for this
                    // pattern; the strength branches below can only gain it or leave the heading.
                    case "Thực-Thần-Cách":
                        if (GetDiachilucXung(danhsachChi) != "" || GetDiachiTamhinh(danhsachChi) != "")
                        {
                            s = "Thất cách 'Thực-Thần-Cách'(Bị Hình-Xung phá Cách).";
                        }
                        else
                        {
                            switch (NhatchuVuongSuy())
                            {
                                case "Cực Vượng":
                                case "Vượng":
                                case "Hơi Vượng":
                                    // Only ChinhTai is tested here, so a chart with ThienTai alone
                                    // does not take this branch even when Diemthuc + Diemthuong is
                                    // above 5.
                                    if (Diemthuc + Diemthuong > 5 && ChinhTai(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Thực-Thần-Cách' (Thân Vượng, Thực-Thương cường lại gặp Tài tinh)";
                                    }
                                    else if (Diemsat > 6 && ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc 'Thực-Thần-Cách'(Thân Cường, Sát mạnh có Thực-Thương chế Sát)";
                                    }
                                    break;
                                case "Cực Nhược":
                                case "Nhược":
                                case "Hơi Nhược":
                                    // A weak chart needs a combined Thực and Thương score of 7 or
                                    // more and An present.
                                    if (Diemthuc + Diemthuong > 6 && An(CanNgay, danhsachCan))
                                    {
                                        s = "Đắc cách'Thực-Thần-Cách'(Thân Nhược Thực-Thương cường, có Ấn sinh trợ Thân).";
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            // If a helper throws inside the try, the exception is swallowed and the value s held
            // at that moment is returned, which is the heading unless a case had already assigned
            // it.
            return s;
        }
        /// <summary>
        /// Returns a verdict line and, as side effects, sets Dungthan, Kythan and LuanDungthan.
        /// Only Chánh-Quan-Cách, Chánh-Tài-Cách and Phiến-Tài-Cách are handled; any other pattern
        /// returns an empty string and leaves those members as they were. Some paths below set the
        /// members while s stays empty, so an empty result does not tell whether they changed.
        /// </summary>
        public string GetDungthan()
        {
            // Starts empty, unlike GetCachcucthanhbai, which starts from a heading.
            string s = "";
            string danhsachCan = CanNam + " " + CanThang + " " + CanGio;
            string danhsachChi = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiGio;
            try
            {
                switch (GetCachCuc(ChiThang, CanNgay))
                {
                    case "Chánh-Quan-Cách":
                        // The strength label chooses between the rule set led by Tài and Quan and
                        // the rule set led by An and Quan. A label outside the six assigns
                        // nothing.
                        switch (NhatchuVuongSuy())
                        {
                            case "Cực Vượng":
                            case "Vượng":
                            case "Hơi Vượng":
                                // & evaluates both presence tests even when Quan is false. If both
                                // hold but Diemquan is at or below Diemtai, control falls out of
                                // the inner if and nothing is assigned.
                                if (Quan(CanNgay, danhsachCan) & ChinhTai(CanNgay, danhsachCan))
                                {
                                    if (Diemquan > Diemtai)
                                    {
                                        // When Sat is present, a strong chart goes to the Quan-Sat
                                        // mixed message, with Thực as Dungthan.
                                        if (!Sat(CanNgay, danhsachCan))
                                        {
                                            // This passes only when GetDiachiTamhinh finds no
                                            // punishment. Because | does not short-circuit, the
                                            // helper runs three times.
                                            if (GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "")
                                            {
                                                // Likewise, this passes only when GetDiachilucXung
                                                // finds no clash.
                                                if (GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "")
                                                {
                                                    s = "Đắc 'Chánh-Quan-Cách'(có Tài tinh sinh Quan tinh).";
                                                    // The first sum that exceeds Diemquan picks
                                                    // Dungthan, so the order matters. With DiemTy 2,
                                                    // DiemKien 1, Dieman 3, Diemkieu 2 and Diemquan 4,
                                                    // the Tỷ sum 3 fails and the Ấn sum 5 wins, giving
                                                    // Tài. Kythan is 'Tỷ, Ấn' on every branch.
                                                    if (DiemTy + DiemKien > Diemquan)
                                                    {
                                                        Dungthan = "Quan"; Kythan = "Tỷ, Ấn";
                                                        LuanDungthan = " Thân Vượng Tỷ Kiếp nhiều nên lấy Quan tinh làm Dụng thần. Kỵ thần là Tỷ, Ấn";
                                                    }
                                                    else if (Dieman + Diemkieu > Diemquan)
                                                    {
                                                        Dungthan = "Tài"; Kythan = "Tỷ, Ấn";
                                                        LuanDungthan = " Thân Vượng Ấn Kiêu nhiều nên lấy Tài tinh làm Dụng thần. Kỵ thần là Ấn, Tỷ";
                                                    }
                                                    else if (Diemthuc + Diemthuong > Diemquan)
                                                    {
                                                        Dungthan = "Tài"; Kythan = "Tỷ, Ấn";
                                                        LuanDungthan = " Thân Vượng Thực Thương nhiều nên lấy Tài tinh làm Dụng thần. Kỵ thần là Ấn, Tỷ";
                                                    }
                                                    else
                                                    {
                                                        // Taken when none of the three sums exceeds
                                                        // Diemquan.
                                                        Dungthan = "Thực"; Kythan = "Tỷ, Ấn";
                                                        LuanDungthan = " Thân Vượng nên lấy Thực, Thương làm dụng thần. Kỵ thần là Ấn, Tỷ";
                                                    }
                                                }
                                                else
                                                {
                                                    // Reached when there is no punishment but a clash is
                                                    // found. The punishment branch below writes
                                                    // identical values.
                                                    s = "Thất cách 'Chánh-Quan-Cách'(Bị Hình-Xung phá cách).";
                                                    Dungthan = "Thực"; Kythan = "Tỷ, Ấn";
                                                    LuanDungthan = " Thân Vượng, nên lấy Thực, Thương làm dụng thần. Kỵ thần là Ấn, Tỷ. Gặp Đại vận/Lưu niên Hợp đi Hình-Xung thì sẽ chuyển thành 'Đắc cách'.";
                                                }
                                            }
                                            else
                                            {
                                                s = "Thất cách 'Chánh-Quan-Cách'(Bị Hình-Xung phá cách).";
                                                Dungthan = "Thực"; Kythan = "Tỷ, Ấn";
                                                LuanDungthan = " Thân Vượng, nên lấy Thực, Thương làm dụng thần. Kỵ thần là Ấn, Tỷ. Gặp Đại vận/Lưu niên Hợp đi Hình-Xung thì sẽ chuyển thành 'Đắc cách'.";
                                            }
                                        }
                                        else
                                        {
                                            // The Sat test runs before the Chi checks, so a mixed
                                            // Quan-Sat chart gets this message even if clashes are
                                            // also present.
                                            s = "Thất cách 'Chánh-Quan-Cách'(Quan-Sat hỗn tạp).";
                                            Dungthan = "Thực"; Kythan = "Tỷ, Ấn";
                                            LuanDungthan = " Thân Vượng, Quan-Sat hỗn tạp nên lấy Thực, Thương làm dụng thần. Kỵ thần là Ấn, Tỷ. Gặp Đại vận/Lưu niên Xung-Hợp với Quan/Sát thì chuyển thành 'Đắc cách'";
                                        }
                                    }
                                }
                                else
                                {
                                    // Taken whenever Quan & ChinhTai is false, whichever of the
                                    // two is absent. ThienTai plays no part in this test.
                                    s = "Thất cách 'Chánh-Quan-Cách'(Thân Vượng không có Tài sinh Quan).";
                                    Dungthan = "Thực"; Kythan = "Tỷ, Ấn";
                                    LuanDungthan = " Thân Vượng, không có Tài Tinh nên lấy Thực, Thương làm dụng thần để sinh Tài. Kỵ thần là Ấn, Tỷ";
                                }
                                break;
                            case "Cực Nhược":
                            case "Nhược":
                            case "Hơi Nhược":
                                // A weak Chánh-Quan-Cách chart needs both Quan and An. When
                                // Diemquan does not exceed Dieman, nothing below is assigned.
                                if (Quan(CanNgay, danhsachCan) & An(CanNgay, danhsachCan))
                                {
                                    if (Diemquan > Dieman)
                                    {
                                        if (!Sat(CanNgay, danhsachCan))
                                        {
                                            if (GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "")
                                            {
                                                if (GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "")
                                                {
                                                    s = "Đắc 'Chánh-Quan-Cách'(có Ấn hộ thân)";
                                                    // These defaults are set before the score chain. The
                                                    // chain's first branch assigns the same pair and
                                                    // also fills LuanDungthan.
                                                    Dungthan = "Tỷ"; Kythan = "Tài, Quan";
                                                    // The first test that holds wins. If Tài is above
                                                    // Quan, Tỷ is kept. Otherwise, Thực plus Thương
                                                    // above Quan switches to Ấn with Kythan 'Thực,
                                                    // Thương'. The remaining two branches give identical
                                                    // Ấn values.
                                                    if (Diemtai > Diemquan)
                                                    {
                                                        Dungthan = "Tỷ"; Kythan = "Tài, Quan";
                                                        LuanDungthan = " Thân Nhược Tài tinh nhiều nên lấy Tỷ/Kiếp làm Dụng thần. Kỵ thần là Tài, Quan";
                                                    }
                                                    else if (Diemthuc + Diemthuong > Diemquan)
                                                    {
                                                        Dungthan = "Ấn"; Kythan = "Thực, Thương";
                                                        LuanDungthan = " Thân Nhược Thực Thương nhiều nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Thực, Thương";
                                                    }
                                                    else if (Diemquan + Diemsat > Dieman)
                                                    {
                                                        Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                                        LuanDungthan = " Thân Nhược Quan, Sát nhiều nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                                    }
                                                    else
                                                    {
                                                        Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                                        LuanDungthan = " Thân Nhược Quan, Sát nhiều nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                                    }
                                                }
                                                else
                                                {
                                                    s = "Thất cách 'Chánh-Quan-Cách'(Hình-Xung phá Cách).";
                                                    Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                                    LuanDungthan = " Thân Nhược Quan-Sát nhiều lại gặp Hình-Xung, nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                                }
                                            }
                                            else
                                            {
                                                s = "Thất cách 'Chánh-Quan-Cách'(Hình-Xung phá Cách).";
                                                Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                                LuanDungthan = " Thân Nhược Quan-Sát nhiều lại gặp Hình-Xung, nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                            }
                                        }
                                        else
                                        {
                                            // As in the strong case, a Sat presence is decided
                                            // before any Chi check.
                                            s = "Thất cách 'Chánh-Quan-Cách'(Quan-Sat hỗn tạp).";
                                            Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                            LuanDungthan = " Thân Nhược Quan, Sát nhiều nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                        }
                                    }
                                }
                                else
                                {
                                    // Taken when Quan or An is absent, whichever one it is.
                                    s = "Thất cách 'Chánh-Quan-Cách'(Thân Nhược không có Ấn hộ Thân).";
                                    Dungthan = "Ấn"; Kythan = "Quan, Sát";
                                    LuanDungthan = " Thân Nhược Quan-Sát nhiều, nên lấy Ấn tinh làm Dụng thần. Kỵ thần là Quan, Sát";
                                }
                                break;
                        }
                        break;
                    case "Chánh-Tài-Cách":
                    // Both Tài patterns share one rule set, and a fresh GetCachCuc call splices
                    // the pattern name into each message.
                    case "Phiến-Tài-Cách":
                        switch (NhatchuVuongSuy())
                        {
                            case "Cực Vượng":
                            case "Vượng":
                            case "Hơi Vượng":
                                // This also tests ChinhTai only, even for Phiến-Tài-Cách. If
                                // ChinhTai and Quan hold but Diemtai does not exceed Diemquan, or
                                // a punishment is present, nothing is assigned and the else-if
                                // below is skipped.
                                if (Quan(CanNgay, danhsachCan) & ChinhTai(CanNgay, danhsachCan))
                                {
                                    if (Diemtai > Diemquan)
                                    {
                                        if (GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "")
                                        {
                                            // A clash suppresses only the success text. Dungthan
                                            // and Kythan below are still set, so s can stay empty
                                            // while Dungthan is 'Quan'.
                                            if (GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "")
                                            {
                                                s = "Đắc '" + GetCachCuc(ChiThang, CanNgay) + "'(Tài cường gặp Quan tinh)";
                                            }
                                            Dungthan = "Quan"; Kythan = "Tỷ, Sát";
                                            LuanDungthan = " Thân Cường Tài cường lại gặp Quan tinh, nên lấy Quan tinh làm Dụng thần. Kỵ thần là Tỷ, Sát";
                                        }
                                    }
                                }
                                else if (Diemtai <= 5)
                                {
                                    // Reached when Quan & ChinhTai is false and Diemtai is 5 or
                                    // less. If Quan & ChinhTai is false and Diemtai is 6 or more,
                                    // the strong branch assigns nothing.
                                    if (ThucThan(CanNgay, danhsachCan) | ThuongQuan(CanNgay, danhsachCan))
                                    {
                                        if (GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "" | GetDiachiTamhinh(danhsachChi) == "")
                                        {
                                            // A clash skips only this message. The clash test at
                                            // the end then supplies s.
                                            if (GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "" | GetDiachilucXung(danhsachChi) == "")
                                            {
                                                s = "Đắc '" + GetCachCuc(ChiThang, CanNgay) + "'(Thân Cường, Tài nhược có Thực-Thương sinh Tài)";
                                            }
                                            Dungthan = "Thực, Thương"; Kythan = "Ấn, Tỷ";
                                            LuanDungthan = " Thân Cường, Tài nhược có Thực-Thương sinh Tài, nên lấy Thực-Thương làm Dụng thần. Kỵ thần là Ấn, Tỷ";
                                        }
                                    }
                                    // The checks that follow run in sequence, and each one that
                                    // holds overwrites the earlier values. Any clash gives the final
                                    // s, Dungthan, Kythan and LuanDungthan. Otherwise they come from
                                    // a punishment, then from Tỷ/Kiếp.
                                    if (Ty(CanNgay, danhsachCan) | Kiep(CanNgay, danhsachCan))
                                    {
                                        // Here | lets either Ty or Kiep suffice, whereas the
                                        // strong Tài rule in GetCachcucthanhbai needs both.
                                        s = "Thất cách '" + GetCachCuc(ChiThang, CanNgay) + "'(Thân Cường, Tài nhược có nhiều Tỷ-Kiếp)";
                                        Dungthan = "Thực, Thương"; Kythan = "Tỷ, Kiếp";
                                        LuanDungthan = " Thân Cường, Tài nhược có nhiều Tỷ-Kiếp, nên lấy Thực-Thương làm Dụng thần để sinh Tài. Kỵ thần là Tỷ, Kiếp";
                                    }
                                    // This passes when GetDiachiTamhinh finds any punishment.
                                    if (GetDiachiTamhinh(danhsachChi) != "" | GetDiachiTamhinh(danhsachChi) != "" | GetDiachiTamhinh(danhsachChi) != "")
                                    {
                                        s = "Thất cách '" + GetCachCuc(ChiThang, CanNgay) + "'(gặp Tam hình)=>Gặp Đại vận/Lưu niên Hợp/Xung Tam hình thì Đắc Cách";
                                        Dungthan = "Thực, Thương"; Kythan = "Ấn, Tỷ";
                                        LuanDungthan = " Thân Cường, Tài nhược lại gặp Tam Hình, nên lấy Thực-Thương làm Dụng thần. Kỵ thần là Ấn, Tỷ=>Gặp Đại vận/Lưu niên Hợp/Xung Tam hình thì Đắc Cách";
                                    }

                                    if (GetDiachilucXung(danhsachChi) != "" | GetDiachilucXung(danhsachChi) != "" | GetDiachilucXung(danhsachChi) != "")
                                    {
                                        // For Diemtai 3 with Tý and Ngọ among the Chi values, this
                                        // text becomes the final s whatever the earlier checks
                                        // chose.
                                        s = "Thất cách '" + GetCachCuc(ChiThang, CanNgay) + "'(Gặp xung)=>Gặp Đại vận/Lưu niên giải Xung thì Đắc Cách";
                                        Dungthan = "Thực, Thương"; Kythan = "Ấn, Tỷ";
                                        LuanDungthan = " Thân Cường, Tài nhược lại gặp Xung, nên lấy Thực-Thương làm Dụng thần. Kỵ thần là Ấn, Tỷ=>Gặp Đại vận/Lưu niên phá Xung thì Đắc Cách";
                                    }

                                }
                                break;
                            case "Cực Nhược":
                            case "Nhược":
                            case "Hơi Nhược":
                                // Weak Tài charts accept either kind of Tài here, unlike the
                                // strong branch. They also need Diemtai 6 or more before any
                                // message is written.
                                if (ChinhTai(CanNgay, danhsachCan) | ThienTai(CanNgay, danhsachCan))
                                {
                                    if (Diemtai >= 6)
                                    {
                                        // & needs both An and Ty, and Kiep is not considered.
                                        if (An(CanNgay, danhsachCan) & Ty(CanNgay, danhsachCan))
                                        {
                                            s = "Đắc '" + GetCachCuc(ChiThang, CanNgay) + "'(Thân Nhược Tài Cường có Ấn-Tỷ hộ thân)";
                                            Dungthan = "Ấn, Tỷ"; Kythan = "Tài, Quan";
                                        }
                                        else
                                        {
                                            s = "Thất cách'" + GetCachCuc(ChiThang, CanNgay) + "'(Thân Nhược Tài Cường không có Ấn-Tỷ hộ thân)";
                                            Dungthan = "Ấn, Tỷ"; Kythan = "Tài, Quan";
                                        }
                                    }
                                }
                                else if (Diemtai >= 6 & Diemsat >= 6)
                                {
                                    // Reached only when neither ChinhTai nor ThienTai is present,
                                    // yet Diemtai and Diemsat are each 6 or more.
                                    s = "Thất cách'" + GetCachCuc(ChiThang, CanNgay) + "'(Thân Nhược Tài-Sát Cường khắc sát thân)";
                                }
                                // Runs on every weak path, so Kythan always ends as 'Tài, Sát',
                                // replacing the 'Tài, Quan' set above. LuanDungthan is never
                                // written on the weak Tài paths.
                                Dungthan = "Ấn, Tỷ"; Kythan = "Tài, Sát";
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            // As in GetCachcucthanhbai, exceptions are swallowed and the current s is returned.
            // Member assignments made before the throw are kept.
            return s;
        }
        //---Luận Đại vận
        public string GetDiachihop(string DanhsachChi)
        {
            // Reports at most one combination. Four groups are tried in order (Thân Tý Thìn, Hợi
            // Mão Mùi, Dần Ngọ Tuất, Tỵ Dậu Sửu), and each later group runs only while the group
            // before it found fewer than two names. Returns an empty string when no group has two
            // members. A null list also gives an empty string, because the Split call then throws
            // and the catch swallows it.
            string s = "";
            string str1 = ""; string str2 = ""; string str3 = "";
            // These are flags, not counts. Each is set to 1, so a repeated name such as 'Tý Tý'
            // still sums to 1 and forms no pair.
            int Chi1 = 0, Chi2 = 0, Chi3 = 0;
            try
            {
                // Split() with no arguments splits on whitespace, so names must be separated by
                // spaces and match a case exactly. Empty tokens from doubled spaces match no case.
                foreach (var item in DanhsachChi.Split())
                {
                    switch (item)
                    {
                        case "Thân": Chi1 = 1; str1 = item; break;
                        // Only the first name of a group is written without a leading dash.
                        // Example: 'Tý Ngọ Thìn' sets Chi2 and Chi3, giving '-Tý-Thìn Bán hợp
                        // ...'.
                        case "Tý": Chi2 = 1; str2 = "-" + item; break;
                        case "Thìn": Chi3 = 1; str3 = "-" + item; break;
                    }
                    // Checked after every token, so s follows the running total. The pair message
                    // is written once two flags are set and is replaced by the triad message when
                    // the third appears, in any token order.
                    if (Chi1 + Chi2 + Chi3 == 3)
                    {
                        s = str1 + str2 + str3 + " Tam hợp 'Thuỷ cục'.";
                    }
                    if (Chi1 + Chi2 + Chi3 == 2)
                    {
                        s = str1 + str2 + str3 + " Bán hợp 'Thuỷ cục'.";
                    }
                }
                // Flags and texts are reset before the next group, so the sums below refer only to
                // that group.
                if (Chi1 + Chi2 + Chi3 < 2)
                {
                    Chi1 = 0; Chi2 = 0; Chi3 = 0;
                    str1 = ""; str2 = ""; str3 = "";
                    foreach (var item in DanhsachChi.Split())
                    {
                        switch (item)
                        {
                            case "Hợi": Chi1 = 1; str1 = item; break;
                            case "Mão": Chi2 = 1; str2 = "-" + item; break;
                            case "Mùi": Chi3 = 1; str3 = "-" + item; break;
                        }
                        if (Chi1 + Chi2 + Chi3 == 3)
                        {
                            s = str1 + str2 + str3 + " Tam hợp 'Mộc cục'.";
                        }
                        if (Chi1 + Chi2 + Chi3 == 2)
                        {
                            s = str1 + str2 + str3 + " Bán hợp 'Mộc cục'.";
                        }

                    }
                }
                // Tried only when neither the Thân Tý Thìn group nor the Hợi Mão Mùi group found
                // two names.
                if (Chi1 + Chi2 + Chi3 < 2)
                {
                    Chi1 = 0; Chi2 = 0; Chi3 = 0;
                    str1 = ""; str2 = ""; str3 = "";
                    foreach (var item in DanhsachChi.Split())
                    {
                        switch (item)
                        {
                            case "Dần": Chi1 = 1; str1 = item; break;
                            case "Ngọ": Chi2 = 1; str2 = "-" + item; break;
                            case "Tuất": Chi3 = 1; str3 = "-" + item; break;
                        }
                        if (Chi1 + Chi2 + Chi3 == 3)
                        {
                            s = str1 + str2 + str3 + " Tam hợp 'Hoả cục'.";
                        }
                        if (Chi1 + Chi2 + Chi3 == 2)
                        {
                            s = str1 + str2 + str3 + " Bán hợp 'Hoả cục'.";
                        }

                    }
                }
                // Last group; if it also finds fewer than two names, s stays empty.
                if (Chi1 + Chi2 + Chi3 < 2)
                {
                    Chi1 = 0; Chi2 = 0; Chi3 = 0;
                    str1 = ""; str2 = ""; str3 = "";
                    foreach (var item in DanhsachChi.Split())
                    {
                        switch (item)
                        {
                            case "Tỵ": Chi1 = 1; str1 = item; break;
                            case "Dậu": Chi2 = 1; str2 = "-" + item; break;
                            case "Sửu": Chi3 = 1; str3 = "-" + item; break;
                        }
                        if (Chi1 + Chi2 + Chi3 == 3)
                        {
                            s = str1 + str2 + str3 + " Tam hợp 'Kim cục'.";
                        }
                        if (Chi1 + Chi2 + Chi3 == 2)
                        {
                            s = str1 + str2 + str3 + " Bán hợp 'Kim cục'.";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return s;
        }
        /// <summary>
        /// Returns the text for one punishment found in a space-separated list, or an empty string.
        /// Each later match overwrites s, so only the last match in check order is reported. For
        /// 'Dần Tỵ Thân', the Dần–Tỵ, Tỵ–Thân and Thân–Dần tests all hold, and the result is 'Thân
        /// hình Dần'. Callers in this file only test the result for emptiness.
        /// </summary>
        public string GetDiachiTamhinh(string DanhsachChi)
        {
            string s = "";
            try
            {
                // Contains works on substrings of the joined list, not on separate tokens. A
                // self-punishment needs its branch twice, so those four count whole tokens.
                if (DanhsachChi.Contains("Tý") && DanhsachChi.Contains("Mão")) { s = "Tý hình Mão"; }
                if (DanhsachChi.Contains("Dần") && DanhsachChi.Contains("Tỵ")) { s = "Dần hình Tỵ"; }
                if (DanhsachChi.Contains("Tỵ") && DanhsachChi.Contains("Thân")) { s = "Tỵ hình Thân"; }
                if (DanhsachChi.Contains("Thân") && DanhsachChi.Contains("Dần")) { s = "Thân hình Dần"; }
                if (DanhsachChi.Contains("Sửu") && DanhsachChi.Contains("Tuất")) { s = "Sửu hình Tuất"; }
                if (DanhsachChi.Contains("Tuất") && DanhsachChi.Contains("Mùi")) { s = "Tuất hình Mùi"; }
                if (DanhsachChi.Contains("Mùi") && DanhsachChi.Contains("Sửu")) { s = "Mùi hình Sửu"; }
                // Self-punishments are checked last, so one that is present overrides any pair
                // found above. For 'Ngọ Ngọ Hợi Hợi' the result is 'Hợi hình Hợi'.
                if (DanhsachChi.Split().Count(c => c == "Thìn") > 1) { s = "Thìn hình Thìn"; }
                if (DanhsachChi.Split().Count(c => c == "Dậu") > 1) { s = "Dậu hình Dậu"; }
                if (DanhsachChi.Split().Count(c => c == "Ngọ") > 1) { s = "Ngọ hình Ngọ"; }
                if (DanhsachChi.Split().Count(c => c == "Hợi") > 1) { s = "Hợi hình Hợi"; }
            }
            catch (Exception ex)
            {
            }
            // A null list makes Contains throw. The exception is swallowed and the empty s is
            // returned.
            return s;
        }
        /// <summary>
        /// Finds one of six opposing pairs in the list by substring tests. As in GetDiachiTamhinh,
        /// the last pair that holds wins, so 'Tý Ngọ Mão Dậu' gives 'Mão xung Dậu'. A name repeated
        /// without its partner yields nothing, and a null list returns an empty string through the
        /// catch.
        /// </summary>
        public string GetDiachilucXung(string DanhsachChi)
        {
            string s = "";
            try
            {
                if (DanhsachChi.Contains("Tý") && DanhsachChi.Contains("Ngọ")) { s = "Tý xung Ngọ"; }
                if (DanhsachChi.Contains("Dần") && DanhsachChi.Contains("Thân")) { s = "Dần xung Thân"; }
                if (DanhsachChi.Contains("Thìn") && DanhsachChi.Contains("Tuất")) { s = "Thìn xung Tuất"; }
                if (DanhsachChi.Contains("Sửu") && DanhsachChi.Contains("Mùi")) { s = "Sửu xung Mùi"; }
                if (DanhsachChi.Contains("Mão") && DanhsachChi.Contains("Dậu")) { s = "Mão xung Dậu"; }
                if (DanhsachChi.Contains("Tỵ") && DanhsachChi.Contains("Hợi")) { s = "Tỵ xung Hợi"; }
            }
            catch (Exception ex)
            {
            }
            return s;
        }
        /// <summary>
        /// Checks five pairs by substring and returns the text of the last one present, or an empty
        /// string. For 'Tý Sửu Dần Hợi', the Dần–Hợi pair overwrites the Tý–Sửu one.
        /// </summary>
        public string GetDiachiluchop(string DanhsachChi)
        {
            string s = "";
            try
            {
                if (DanhsachChi.Contains("Tý") && DanhsachChi.Contains("Sửu")) { s = "Tý và Sửu hợp hóa Thổ"; }
                if (DanhsachChi.Contains("Thìn") && DanhsachChi.Contains("Dậu")) { s = "Thìn và Dậu hợp hóa Kim"; }
                // Tỵ with Thân also satisfies the Tỵ–Thân test in GetDiachiTamhinh, so the same
                // list can yield both results.
                if (DanhsachChi.Contains("Tỵ") && DanhsachChi.Contains("Thân")) { s = "Tỵ và Thân hợp hóa Thủy"; }
                if (DanhsachChi.Contains("Dần") && DanhsachChi.Contains("Hợi")) { s = "Dần và Hợi hợp hóa Mộc"; }
                if (DanhsachChi.Contains("Mão") && DanhsachChi.Contains("Tuất")) { s = "Mão và Tuất hợp hóa Hỏa"; }
            }
            catch (Exception ex)
            {
            }
            return s;
        }
    }
}
