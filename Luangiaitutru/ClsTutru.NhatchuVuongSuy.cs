/*
 * Grades the day stem's strength in a four-pillar chart and, from that grade, builds the favoured
 * and disfavoured ten-god lists that other members of the partial class read afterwards. It first
 * writes the opening of Luanvuongsuy and tallies the element counters moc, hoa, tho, kim and thuy.
 * It then sums GetDiemvuong scores for the pillar tokens and hidden stems into a supporting total
 * and an opposing total, with the split chosen by the day stem. The ratio of the two totals picks
 * one of six grades, and each grade fills Dungthan, Kythan and HanhDungthan by asking An, Kieu,
 * Ty, Kiep, ChinhTai, ThienTai, ThuongQuan, ThucThan, Quan and Sat about the chart. The chart
 * fields CanNam through ChiGio must be set before the call, because every step reads them directly
 * and nothing is passed in.
 */
using System;
using System.Linq;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Returns one of six labels (Cực Vượng, Vượng, Hơi Vượng, Cực Nhược, Nhược or Hơi Nhược)
        /// and also stores it in Nhatchuvuongsuy. Every call overwrites Luanvuongsuy, Dungthan,
        /// Kythan, HanhDungthan and the five element counters. Dieman, DiemTy, Diemthuc, Diemquan
        /// and Diemtai are only added to, never cleared here, so their values carry over from one
        /// call to the next unless other code resets them.
        /// </summary>
        public string NhatchuVuongSuy()
        {
            // loi holds the grade label. Each of the six grade branches assigns it, so the empty
            // starting value is never what the method returns.
            string loi = "";
            // Uses = rather than +=, so the narrative starts afresh on every call. It is built
            // from the day stem, the GetNguhanh text for that stem and the Getmua text for the
            // month branch and day stem. Later steps only append to it, and only the Cực Vượng
            // grade does so.
            Luanvuongsuy = "* Nhật chủ " + CanNgay + GetNguhanh(CanNgay) + " sinh " + Getmua(ChiThang, CanNgay) + " ";
            // GetDiemvuong scores the day stem against the month branch. The comparison is
            // inclusive, so a score of exactly 6 appends 'là được lệnh.' and a score of 5 appends
            // 'là thất lệnh.'. This sentence is only text: the grade below is decided by the Vuong
            // and Kem totals, not by this test.
            if (GetDiemvuong(ChiThang, CanNgay) >= 6)
            {
                Luanvuongsuy += "là được lệnh.";
            }
            else
            {
                Luanvuongsuy += "là thất lệnh.";
            }
            // Joins the year stem and branch, the month stem and branch, the day branch, the hour
            // stem and branch, and the GetCantang text into one space-separated string. The day
            // stem is left out, so it adds to neither total below. Commas in the GetCantang text
            // become spaces, which can leave doubled spaces. Splitting then yields empty tokens,
            // and those match no name in any loop that reads this string, so they are ignored.
            String canchi_tong = CanNam + " " + ChiNam + " " + CanThang + " " + ChiThang + " " + ChiNgay + " " + CanGio + " " + ChiGio + " " + GetCantang().Replace(",", " ").Replace(", ", " ");
            // Vuong and Kem are doubles and keep any fractional scores until they are rounded at
            // the grade test further down.
            double Vuong = 0;//Thịnh
            double Kem = 0; // Nhược
            // Clears the element tallies first. Without this, a second call would add its counts
            // on top of the first call's counts.
            moc = 0; hoa = 0; tho = 0; kim = 0; thuy = 0; //ngũ hành khác
            // Each token adds one to exactly one tally if it is one of the ten stems or twelve
            // branches named below. Anything else, including empty tokens, is skipped. Repeated
            // names count each time, so a chart with two Dần tokens adds 2 to moc. These tallies
            // go only into the fields and are not used by the grading below.
            foreach (string cantu in canchi_tong.Split(' '))
            {
                // The single | operator evaluates every comparison, which changes nothing here
                // because string equality has no side effects. tho takes six names (Mậu, Kỷ and
                // the branches Thìn, Tuất, Sửu, Mùi), and moc, thuy, kim and hoa take four names
                // each, covering all 22 names.
                if (cantu == "Mậu" | cantu == "Kỷ" | cantu == "Thìn" | cantu == "Tuất" | cantu == "Sửu" | cantu == "Mùi") tho++;
                else if (cantu == "Giáp" | cantu == "Ất" | cantu == "Mão" | cantu == "Dần") moc++;
                else if (cantu == "Nhâm" | cantu == "Quý" | cantu == "Tý" | cantu == "Hợi") thuy++;
                else if (cantu == "Canh" | cantu == "Tân" | cantu == "Thân" | cantu == "Dậu") kim++;
                else if (cantu == "Bính" | cantu == "Đinh" | cantu == "Tỵ" | cantu == "Ngọ") hoa++;
            }
            // ngayt only selects which supporting and opposing split the switch below applies.
            // CanNgay itself is not changed.
            string ngayt = CanNgay;
            // These are the other three heavenly stems: the day stem is left out, so it never
            // counts as its own Tỷ. Every ten-god test below receives only this string. So
            // branches and hidden stems count toward Vuong and Kem but never decide which gods are
            // listed in Dungthan or Kythan.
            String canchi_ngangtang = CanNam + " " + CanThang + " " + CanGio;
            // The hidden-stem text is kept here only to build canchi_doc on the next line.
            String canchi = GetCantang();
            // canchi_doc contains all four heavenly stems, including the day stem, plus the hidden
            // stems. It feeds the five Diem accumulators in each grade, while canchi_tong feeds
            // Vuong and Kem. The two strings therefore cover different tokens: canchi_doc has no
            // branches, and canchi_tong has no day stem.
            String canchi_doc = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + canchi;
            // Each pair of day stems shares one split. Tokens from the day stem's own tally group
            // plus one other group add their GetDiemvuong score (against ChiThang) to Vuong, and
            // every other recognised name adds its score to Kem. If the day stem matches none of
            // the ten cases, both totals stay 0. The grade test then sends the chart to Cực Nhược,
            // because 0 / 3 >= 0.
            switch (ngayt)
            {
                // Giáp or Ất: the four moc names and the four thuy names (8 in all) add to Vuong,
                // and the other 14 stems and branches add to Kem.
                case "Giáp":
                case "Ất":
                    // Split() with no arguments splits on any whitespace and keeps empty entries,
                    // which fall through the switch without adding anything. For example, if Dần
                    // scored 7 and Canh scored 3 against the month branch, Vuong would rise by 7
                    // and Kem by 3.
                    foreach (string cantu in canchi_tong.Split())
                    {
                        switch (cantu)
                        {
                            case "Giáp":
                            case "Nhâm":
                            case "Ất":
                            case "Tý":
                            case "Mão":
                            case "Dần":
                            case "Quý":
                            case "Hợi":
                                // A token's score depends only on the token and the month branch,
                                // so a name that appears twice in the chart adds the same amount
                                // twice.
                                Vuong = Vuong + GetDiemvuong(ChiThang, cantu);
                                break;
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
                            case "Canh":
                            case "Sửu":
                            case "Mùi":
                                // Every recognised name outside the supporting set lands here, so
                                // Vuong plus Kem equals the summed score of all recognised tokens
                                // in canchi_tong.
                                Kem = Kem + GetDiemvuong(ChiThang, cantu);
                                break;
                        }
                    }
                    break;
                // Bính or Đinh: the four hoa names and the four moc names add to Vuong, and the
                // remaining 14 add to Kem.
                case "Bính":
                case "Đinh":
                    foreach (string cantu in canchi_tong.Split())
                    {
                        switch (cantu)
                        {
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Tỵ":
                            case "Ất":
                                Vuong = Vuong + GetDiemvuong(ChiThang, cantu);
                                break;
                            case "Thìn":
                            case "Tuất":
                            case "Nhâm":
                            case "Thân":
                            case "Canh":
                            case "Quý":
                            case "Hợi":
                            case "Kỷ":
                            case "Tân":
                            case "Dậu":
                            case "Mậu":
                            case "Sửu":
                            case "Mùi":
                            case "Tý":
                                Kem = Kem + GetDiemvuong(ChiThang, cantu);
                                break;
                        }
                    }
                    break;
                // Kỷ or Mậu: the six tho names and the four hoa names add to Vuong (10 names), and
                // the other 12 add to Kem. Because tho has six members, this split and the
                // Canh/Tân split have more supporting names than the 8 used for the wood, fire and
                // water stems.
                case "Kỷ":
                case "Mậu":
                    foreach (string cantu in canchi_tong.Split())
                    {
                        switch (cantu)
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
                                Vuong = Vuong + GetDiemvuong(ChiThang, cantu);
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
                                Kem = Kem + GetDiemvuong(ChiThang, cantu);
                                break;
                        }
                    }
                    break;
                // Canh or Tân: the four kim names and the six tho names add to Vuong (10 names),
                // and the other 12 add to Kem.
                case "Canh":
                case "Tân":
                    foreach (string cantu in canchi_tong.Split())
                    {
                        switch (cantu)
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
                                Vuong = Vuong + GetDiemvuong(ChiThang, cantu);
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
                                Kem = Kem + GetDiemvuong(ChiThang, cantu);
                                break;
                        }
                    }
                    break;
                // Nhâm or Quý: the four thuy names and the four kim names add to Vuong, and the
                // remaining 14 add to Kem.
                case "Nhâm":
                case "Quý":
                    foreach (string cantu in canchi_tong.Split())
                    {
                        switch (cantu)
                        {
                            case "Nhâm":
                            case "Canh":
                            case "Thân":
                            case "Quý":
                            case "Hợi":
                            case "Tân":
                            case "Dậu":
                            case "Tý":
                                Vuong = Vuong + GetDiemvuong(ChiThang, cantu);
                                break;
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Mậu":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Sửu":
                            case "Mùi":
                            case "Thìn":
                            case "Tuất":
                            case "Tỵ":
                            case "Ất":
                            case "Kỷ":
                                Kem = Kem + GetDiemvuong(ChiThang, cantu);
                                break;
                        }
                    }
                    break;
            }
            // Convert.ToInt32 rounds each total to the nearest integer, with halves going to the
            // even neighbour, before any comparison. So 12.4 against 12.0 becomes 12 against 12,
            // which is not greater. A tie after rounding therefore always goes to the weak side in
            // the else branch.
            if (Convert.ToInt32(Vuong) > Convert.ToInt32(Kem))
            {
                // The strong side clears the three outputs before choosing a grade. The
                // sub-branches then build them by concatenating entries of the form 'Name(text),
                // ', and the two fallbacks after the grades fill any list that is still empty.
                Dungthan = "";
                Kythan = "";
                HanhDungthan = "";
                // Integer division truncates. Cực Vượng needs a third of the rounded Vuong to
                // reach Kem. For example, Vuong 32 and Kem 10 give 32 / 3 = 10 >= 10, so the grade
                // is Cực Vượng. Vuong 29 with Kem 10 gives 9 < 10 and falls through to the Vượng
                // test.
                if (Convert.ToInt32(Vuong) / 3 >= Convert.ToInt32(Kem))
                {
                    // loi is set before any list is built, so the label depends only on the two
                    // totals and never on which gods are found among the stems.
                    loi = "Cực Vượng";
                    Dungthan = "";
                    Kythan = "";
                    // Each pass adds the same rounded token score to all five Diem fields, so they
                    // rise together and the gaps between them stay as they were. The Dieman >=
                    // DiemTy test below therefore gives the same answer it would have given before
                    // this loop. Each score is rounded per token here, whereas Vuong and Kem were
                    // rounded only once, as totals.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }

                    // C# binds & tighter than ||, so this condition reads An || (Kieu & Ty) ||
                    // Kiep. Kieu alone or Ty alone does not satisfy it. The & also evaluates both
                    // Kieu and Ty without short-circuiting.
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This comparison changes only the order of the entries and the narrative.
                        // When Dieman is not below DiemTy, the Ấn and Kiêu gods lead Kythan and
                        // Tài leads Dungthan. Otherwise Tỷ and Kiếp lead Kythan and Thương leads
                        // Dungthan. Both arms test the same nine gods.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                // The first god found is written with = and later ones are
                                // appended. Since Kythan was cleared above, an absent Ấn just
                                // leaves it empty for Kiêu. If, for example, Ấn and Tỷ are found
                                // and GetNguHanhDungHyKy returns X for both, Kythan ends as
                                // 'Ấn(X), Tỷ(X), ', keeping the trailing comma and space.
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // ChinhTai and ThienTai are merged into one 'Tài' entry, so a chart
                            // that has both still lists Tài only once.
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            // HanhDungthan is written whether or not Tài was found among the
                            // stems, so it gathers the GetNguHanhDungHyKy text of every opposing
                            // god, including ones absent from Dungthan. Contains keeps each text
                            // only once. Because Contains is a substring test, a text that already
                            // sits inside an earlier entry is also skipped. The first write uses =
                            // because the string is still empty at this point.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            // Thương and Thực each get their own Dungthan entry. If
                            // GetNguHanhDungHyKy returns the same text for both, they collapse
                            // into a single HanhDungthan entry.
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            // HanhDungthan entries keep the order of these tests: Tài, Thương,
                            // Thực, Quan, Sát in this arm. Changing the order of the tests changes
                            // the order of the output text.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                            // This sentence is added once the arm is taken, whichever gods were
                            // found. The Vượng and Hơi Vượng grades add nothing to Luanvuongsuy.
                            Luanvuongsuy += " Có Ấn/Kiêu, Tỷ/Kiếp trợ thân nên Nhật chủ 'Cực Vượng";
                        }
                        else
                        {
                            // With DiemTy ahead, Tỷ and Kiếp come first in Kythan. Each god found
                            // also appends its own 'Có …' phrase to Luanvuongsuy, so two found
                            // gods add two phrases.
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                                Luanvuongsuy += " Có Tỷ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                                Luanvuongsuy += " Có Kiếp";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                                Luanvuongsuy += " Có Ấn";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                                Luanvuongsuy += " Có Kiêu";
                            }
                            // The closing phrase is appended even when none of the four gods above
                            // was found.
                            Luanvuongsuy += " Nhật Chủ 'Cực Vượng'";

                            // In this arm Thương leads Dungthan, so HanhDungthan runs Thương,
                            // Thực, Tài, Quan, Sát. The = on the first write to HanhDungthan is
                            // safe only because that string is still empty here.
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                // This = replaces rather than appends. It is correct only because
                                // HanhDungthan was cleared at the top of the strong side and
                                // nothing in this arm has written to it yet.
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This arm runs only after the combined test above has failed: An and Kiep
                        // returned false there, and Kieu and Ty were not both true. It builds
                        // Kythan with Tỷ first and Dungthan with Thương first, the same order as
                        // the arm above.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        // The opposing gods are collected in the same order as in the second arm
                        // of this grade, so HanhDungthan ends in the order Thương, Thực, Tài,
                        // Quan, Sát.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                        // Appended whenever this arm runs, independent of which individual gods
                        // were found.
                        Luanvuongsuy += " Có Tỷ/Kiếp trợ thân nên Nhật chủ 'Cực Vượng";
                    } 
                    else
                    {
                        // Reached when both tests above failed, yet each god is still tested one
                        // by one. Any god the helpers report adds both its Kythan entry and its
                        // own 'Có … trợ thân' phrase to the narrative.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            Luanvuongsuy += " Có Tỷ trợ thân";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            Luanvuongsuy += " Có Kiếp trợ thân";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            Luanvuongsuy += " Có Ấn trợ thân";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            Luanvuongsuy += " Có Kiêu trợ thân";
                        }

                        // Thương opens Dungthan with =. If Thương is absent, Thực or a later god
                        // opens it through + onto the empty string, which gives the same result.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                        // This closing phrase follows any 'trợ thân' phrases above, or the opening
                        // sentence if there were none.
                        Luanvuongsuy += " nên Nhật Chủ 'Cực Vượng'";
                    }
                }
                else if (Convert.ToInt32(Vuong) / 2 >= Convert.ToInt32(Kem))
                {
                    // Vượng: half of Vuong, truncated, reaches Kem, but a third does not. For
                    // example, Vuong 24 and Kem 10 give 24 / 3 = 8 < 10 and 24 / 2 = 12 >= 10. The
                    // gods are chosen in the same way as in Cực Vượng, but no narrative text is
                    // appended.
                    loi = "Vượng";
                    Dungthan = "";
                    HanhDungthan = "";
                    Kythan = "";
                    // Only one grade runs per call, so exactly one of the six identical loops
                    // raises the Diem fields during any single call.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // As in Cực Vượng, this test only decides whether Ấn and Tài or Tỷ and
                        // Thương are listed first.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            // Dungthan gets a Tài entry only when ChinhTai or ThienTai reports
                            // one. Otherwise its first entry comes from a later god, appended onto
                            // the empty string.
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            // Tài's text enters HanhDungthan unconditionally. It is the first
                            // entry in this arm and the third in the two arms that open with
                            // Thương.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }
                        else
                        {
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // In this Vượng arm only Tỷ and Kiếp are tested for Kythan. Ấn and Kiêu
                        // are not checked here, unlike the matching arm of Cực Vượng and Hơi
                        // Vượng.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        // The opposing gods and HanhDungthan are handled the same way as in the
                        // other strong arms, in the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }
                    else
                    {
                        // Final Vượng arm: Tỷ, Kiếp, Ấn and Kiêu are each tested for Kythan, and
                        // the five opposing gods are tested for Dungthan. No narrative text is
                        // written.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        // If none of the five opposing gods is found, Dungthan stays empty here,
                        // and the fallback after the strong grades supplies Thương and Thực.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }
                }
                else
                {
                    // Hơi Vượng: Vuong wins after rounding, but half of it still falls short of
                    // Kem. For example, Vuong 15 and Kem 10 give 15 / 2 = 7 < 10, and Vuong 11
                    // against Kem 10 lands here too.
                    loi = "Hơi Vượng";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // The Diem fields are raised here as well, so repeated calls grow them in the
                    // same way whichever grade is reached.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }
                    // Same grouping as before: the condition holds for An, for Kiep, or for Kieu
                    // and Ty together.
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // With Dieman >= DiemTy, Ấn leads Kythan and Tài leads Dungthan. In the
                        // else arm, Tỷ and Thương lead instead.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }
                        else
                        {
                            // Here Tỷ and Kiếp come first in Kythan, followed by Ấn and Kiêu, the
                            // same order used in the second arm of Cực Vượng.
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // Unlike the corresponding Vượng arm, this arm also tests An and Kieu for
                        // Kythan.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }
                    else
                    {
                        // Reached when the combined test and the Tỷ-or-Kiếp test both failed. The
                        // helpers are still asked about every god individually.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }
                }
                // Strong-side fallback: if no opposing god was found among the three stems, Thương
                // and Thực are named anyway with their GetNguHanhDungHyKy text. HanhDungthan is
                // not touched here, because it was already built from all five opposing gods.
                if (Dungthan == "")
                {
                    Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                    Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";

                }
                // If no supporting god was found, Ấn and Tỷ are named as the disfavoured pair.
                // After these two checks, neither list is empty on the strong side.
                if (Kythan == "")
                {
                    Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                    Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                }
            }
            else
            {
                // Weak side, which also includes ties. The roles swap: Ấn, Kiêu, Tỷ and Kiếp go to
                // Dungthan and HanhDungthan, and Tài, Thương, Thực, Quan and Sát go to Kythan. Cực
                // Nhược needs a third of the rounded Kem, truncated, to reach Vuong. For example,
                // Kem 30 and Vuong 10 give 10 >= 10, and totals of 0 and 0 also land here.
                if (Convert.ToInt32(Kem) / 3 >= Convert.ToInt32(Vuong))
                {
                    // Each weak grade clears all three outputs itself. The strong side instead
                    // clears them once before choosing a grade.
                    loi = "Cực Nhược";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // The Diem fields are raised by the same amount as on the strong side. The
                    // weak branches read only Dieman and DiemTy, and only to choose the order of
                    // entries.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }
                    // Same grouping: An, or Kieu together with Ty, or Kiep.
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // With Dieman >= DiemTy, Ấn leads Dungthan and Tài leads Kythan. The else
                        // arm puts Tỷ first in Dungthan and Thương first in Kythan.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            // On this side HanhDungthan holds the GetNguHanhDungHyKy texts of the
                            // four supporting gods. It is filled whether or not each god was
                            // found, with duplicates removed by Contains.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // Kythan on this side gets no element list: nothing here writes a
                            // HanhDungthan counterpart for the opposing gods.
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                        else
                        {
                            // Tỷ leads this arm. HanhDungthan therefore starts with Tỷ's text,
                            // which = writes onto the string cleared at the start of this grade.
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            // Thương opens Kythan here, and Tài moves from first place to third.
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This arm runs after An, Kiep and the Kieu-with-Ty pair have failed the
                        // combined test. It builds Dungthan in the order Tỷ, Kiếp, Ấn, Kiêu, and
                        // Kythan with Thương first.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        // The opposing gods are listed in the order Thương, Thực, Tài, Quan, Sát.
                        // If none is found, Kythan stays empty until the weak-side fallback
                        // supplies Thương and Thực.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Reached when neither test above passed. Every god is still tested
                        // individually, so any god the helpers report is listed.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        // Kythan starts with = at Thương. A missing Thương lets a later god start
                        // the string, since += on an empty string gives the same result.
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                }
                else if (Convert.ToInt32(Kem) / 2 >= Convert.ToInt32(Vuong))
                {
                    // Nhược: half of Kem, truncated, reaches Vuong, but a third does not. For
                    // example, Kem 24 and Vuong 10 give 24 / 3 = 8 < 10 and 24 / 2 = 12 >= 10.
                    loi = "Nhược";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // The Diem fields are raised here too. Whichever grade runs, they grow by the
                    // summed rounded scores of the canchi_doc tokens.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This test only chooses the order: Ấn first in Dungthan and Tài first in
                        // Kythan when Dieman is not below DiemTy.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // Tài opens Kythan in this arm with =. Kythan was cleared at the start
                            // of this grade, so nothing earlier is lost.
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                        else
                        {
                            // Tỷ-first ordering: Dungthan and HanhDungthan run Tỷ, Kiếp, Ấn, Kiêu,
                            // and Kythan runs Thương, Thực, Tài, Quan, Sát.
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This arm runs only after the combined test above failed. It builds the
                        // same lists, in the same order, as the arm just above it.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Final Nhược arm: all four supporting gods and all five opposing gods are
                        // tested, with no narrative text written.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                }
                else
                {
                    // Hơi Nhược catches every remaining case where Vuong does not exceed Kem. For
                    // example, equal rounded totals of 12 give 12 / 3 = 4 and 12 / 2 = 6, both
                    // below 12, so a tie ends here.
                    loi = "Hơi Nhược";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // As in every grade, this loop only raises the Diem fields. Only the
                    // comparison just below reads any of them.
                    foreach (string cantu in canchi_doc.Split())
                    {
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, cantu));
                    }
                    if (An(CanNgay, canchi_ngangtang) || Kieu(CanNgay, canchi_ngangtang) & Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // Ấn first in Dungthan and Tài first in Kythan when Dieman >= DiemTy;
                        // otherwise Tỷ and Thương lead.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                        else
                        {
                            // Tỷ opens Dungthan with =, and HanhDungthan receives Tỷ's text first,
                            // followed by Kiếp, Ấn and Kiêu where they are new.
                            if (Ty(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }
                            if (Kiep(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }
                            if (An(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }
                            if (Kieu(CanNgay, canchi_ngangtang))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }
                            if (ThuongQuan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }
                            if (ThucThan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }
                            if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }
                            if (Quan(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }
                            if (Sat(CanNgay, canchi_ngangtang))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, canchi_ngangtang) || Kiep(CanNgay, canchi_ngangtang))
                    {
                        // This arm runs after the combined test failed. It builds Dungthan and
                        // Kythan in the same orders as the Tỷ-first arm above.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Reached when both tests above failed. The individual god tests still
                        // run, and any that now succeed are listed.
                        if (Ty(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }
                        if (Kiep(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }
                        if (An(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }
                        if (Kieu(CanNgay, canchi_ngangtang))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }
                        if (ThuongQuan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }
                        if (ThucThan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }
                        if (ChinhTai(CanNgay, canchi_ngangtang) || ThienTai(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }
                        if (Quan(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }
                        if (Sat(CanNgay, canchi_ngangtang))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                }
                // Weak-side fallback: if no opposing god was found among the stems, Thương and
                // Thực are named as disfavoured. As on the strong side, HanhDungthan is left
                // exactly as the grade branch built it.
                if (Kythan == "")
                {
                    Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                    Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";

                }
                // If no supporting god was found, Ấn and Tỷ become the favoured pair. With both
                // fallbacks, Dungthan and Kythan are never empty on return from either side.
                if (Dungthan == "")
                {
                    Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                    Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                }
                
            }
            // Publishes the grade in Nhatchuvuongsuy as well as returning it, so other members can
            // read the last result without calling the method again.
            Nhatchuvuongsuy = loi;
            return loi;
        }
    }
}
