/*
 * Scores CanNgay against the other chart tokens and turns the result into one of six strength
 * labels. The label is returned and also stored in Nhatchuvuongsuy. A first pass counts the tokens
 * into the moc, hoa, tho, kim and thuy counters. A second pass, chosen by CanNgay, adds each
 * token's GetDiemvuong weight for ChiThang either to a supporting total or to an opposing total.
 * The ratio of the two rounded totals picks the label. The label's side then decides which
 * category names from the An, Kieu, Ty, Kiep, ChinhTai, ThienTai, ThuongQuan, ThucThan, Quan and
 * Sat tests go into Dungthan, Kythan and HanhDungthan.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
 
        /// <summary>
        /// Returns Cực Vượng, Hơi Vượng or Vượng when the rounded supporting total is strictly
        /// larger than the opposing one, and Cực Nhược, Nhược or Hơi Nhược otherwise. Besides
        /// returning, it overwrites moc, hoa, tho, kim, thuy, Dungthan, Kythan, HanhDungthan and
        /// Nhatchuvuongsuy. It also adds to Dieman, DiemTy, Diemthuc, Diemquan and Diemtai without
        /// clearing them, so their values after a call depend on what they held before it.
        /// </summary>
        public string NhatchuVuongSuy1()
        {
            // Each of the six label branches below assigns this variable, and the if/else chains
            // cover every case, so this start value never reaches the return.
            string vuongsuy = "";
            // Joins every chart token except CanNgay, followed by the GetCantang text with its
            // commas turned into spaces. Because the CanNgay field is not part of this string, it
            // is not weighed as its own supporter. A comma that already had a space after it
            // becomes two spaces in a row. Splitting then yields empty entries, which match no
            // name in the loops below and add nothing.
            string NamNguyetNhatThoi = CanNam + " " + ChiNam + " " + CanThang + " " + ChiThang + " " + ChiNgay + " " + CanGio + " " + ChiGio + " " + GetCantang().Replace(",", " ").Replace(", ", " ");
            // Supporting total: the sum of GetDiemvuong weights for tokens on CanNgay's side.
            // Which names count here depends on the case picked in the switch below.
            double diemNgay = 0;
            // Opposing total: the sum of weights for every other recognised name. It is compared
            // with diemNgay after both are rounded to int, and that comparison chooses the label.
            double diemNgaySinh = 0;
            // The five counters are fields, so they are zeroed before the tally. Otherwise a
            // second call would add its counts on top of the previous call's.
            moc = 0;
            hoa = 0;
            tho = 0;
            kim = 0;
            thuy = 0;

            // Splitting on the single space character keeps an empty string wherever two spaces
            // meet. Those entries fall through every test in the tally loop and leave all counters
            // unchanged.
            string[] canchiArr = NamNguyetNhatThoi.Split(' ');


            // Walks every token once. Order does not matter, because each token only adds one to a
            // counter.
            for (int i = 0; i < canchiArr.Length; i++)
            {
                string item = canchiArr[i];
                // Twenty-two names are recognised, and each adds one to exactly one counter: Mậu,
                // Kỷ, Thìn, Tuất, Sửu and Mùi go to tho, and the four branches below cover the
                // other sixteen. The single bar evaluates every comparison instead of stopping at
                // the first match; the outcome is the same because string equality has no side
                // effects. Example: tokens Giáp, Dần and Mậu leave moc at 2 and tho at 1.
                if (item == "Mậu" | item == "Kỷ" | item == "Thìn" | item == "Tuất" | item == "Sửu" | item == "Mùi")
                {
                    tho = tho + 1;
                }
                else if (item == "Giáp" | item == "Ất" | item == "Mão" | item == "Dần")
                {
                    moc = moc + 1;
                }
                else if (item == "Nhâm" | item == "Quý" | item == "Tý" | item == "Hợi")
                {
                    thuy = thuy + 1;
                }
                else if (item == "Canh" | item == "Tân" | item == "Thân" | item == "Dậu")
                {
                    kim = kim + 1;
                }
                else if (item == "Bính" | item == "Đinh" | item == "Tỵ" | item == "Ngọ")
                {
                    hoa = hoa + 1;
                }
            }

            // Chooses which names count as support for CanNgay. Each case's support list is
            // CanNgay's own tally group plus one more: moc with thuy, hoa with moc, tho with hoa,
            // kim with tho, and thuy with kim. A CanNgay outside the ten listed names takes the
            // default and leaves both totals at zero. It then gets Cực Nhược, because 0 is not
            // greater than 0, and 0/3 = 0 is at least 0.
            switch (CanNgay)
            {
                // CanNgay Giáp or Ất uses the Mộc lists. The eight moc and thuy names add to
                // diemNgay, and the other fourteen recognised names add to diemNgaySinh.
                case "Giáp":
                case "Ất":
                    //Mộc
                    canchiArr = NamNguyetNhatThoi.Split();
                    // The split without arguments breaks on any whitespace, so it gives the same
                    // entries as the earlier split on spaces, empty ones included.
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // Together the two lists below name all twenty-two recognised tokens once
                        // each, so every real token moves exactly one of the two totals.
                        switch (item)
                        {
                            case "Giáp":
                            case "Nhâm":
                            case "Ất":
                            case "Tý":
                            case "Mão":
                            case "Dần":
                            case "Quý":
                            case "Hợi":
                                // The weight depends on ChiThang as well as on the token, so the
                                // same name can add different amounts for charts with different
                                // ChiThang. A name that occurs twice, for example once as a Chi
                                // field and once in the GetCantang text, adds its weight twice.
                                diemNgay = diemNgay + GetDiemvuong(ChiThang, item);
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
                                // The tho, kim and hoa names all count against CanNgay Giáp or Ất.
                                // Example: if Canh weighs 2 and Tý weighs 1 for this ChiThang,
                                // those two tokens add 2 to diemNgaySinh and 1 to diemNgay.
                                diemNgaySinh = diemNgaySinh + GetDiemvuong(ChiThang, item);
                                break;
                            // Empty entries and any unrecognised text land here and leave both
                            // totals as they were.
                            default:
                                break;
                        }
                    }
                    break;

                // CanNgay Bính or Đinh uses the Hỏa lists. The four hoa names and the four moc
                // names support, and the remaining fourteen oppose.
                case "Bính":
                case "Đinh":
                    //Hỏa
                    canchiArr = NamNguyetNhatThoi.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // As in the other cases, the supporting and opposing lists split the
                        // twenty-two names with no overlap.
                        switch (item)
                        {
                            case "Bính":
                            case "Đinh":
                            case "Giáp":
                            case "Ngọ":
                            case "Mão":
                            case "Dần":
                            case "Tỵ":
                            case "Ất":
                                // These eight tokens add their ChiThang weight to diemNgay.
                                diemNgay = diemNgay + GetDiemvuong(ChiThang, item);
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
                                // The thuy, tho and kim names, fourteen in all, add to
                                // diemNgaySinh.
                                diemNgaySinh = diemNgaySinh + GetDiemvuong(ChiThang, item);
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                // CanNgay Kỷ or Mậu uses the Thổ lists. Ten names support, the six tho names plus
                // the four hoa names, so only twelve oppose.
                case "Kỷ":
                case "Mậu":
                    //Thổ
                    canchiArr = NamNguyetNhatThoi.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // With ten supporting names against twelve, this case and the kim case
                        // have a larger support list than the three eight-name cases.
                        switch (item)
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
                                // The tho and hoa names add to diemNgay.
                                diemNgay = diemNgay + GetDiemvuong(ChiThang, item);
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
                                // The kim, moc and thuy names, twelve in all, add to diemNgaySinh.
                                diemNgaySinh = diemNgaySinh + GetDiemvuong(ChiThang, item);
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                // CanNgay Canh or Tân uses the Kim lists. The four kim names and the six tho names
                // support, and twelve oppose.
                case "Canh":
                case "Tân":
                    //Kim
                    canchiArr = NamNguyetNhatThoi.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // The support list here reuses the tho names that formed CanNgay's own
                        // group in the previous case.
                        switch (item)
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
                                // Ten supporting names add to diemNgay.
                                diemNgay = diemNgay + GetDiemvuong(ChiThang, item);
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
                                // The hoa, moc and thuy names add to diemNgaySinh.
                                diemNgaySinh = diemNgaySinh + GetDiemvuong(ChiThang, item);
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                // CanNgay Nhâm or Quý uses the Thủy lists. The thuy and kim names, eight in all,
                // support, and fourteen oppose.
                case "Nhâm":
                case "Quý":
                    //Thủy
                    canchiArr = NamNguyetNhatThoi.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // Same structure as the Mộc case, with kim taking the place of thuy as the
                        // second supporting group.
                        switch (item)
                        {
                            case "Nhâm":
                            case "Canh":
                            case "Thân":
                            case "Quý":
                            case "Hợi":
                            case "Tân":
                            case "Dậu":
                            case "Tý":
                                // Eight supporting names add to diemNgay.
                                diemNgay = diemNgay + GetDiemvuong(ChiThang, item);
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
                                // The tho, hoa and moc names add to diemNgaySinh.
                                diemNgaySinh = diemNgaySinh + GetDiemvuong(ChiThang, item);
                                break;
                            default:
                                break;
                        }
                    }
                    break;

                // Reached for any CanNgay outside the ten names above. Both totals stay zero,
                // which later gives Cực Nhược as worked out at the switch.
                default:
                    break;
            }

           // Only the four Can fields, CanNgay included, are passed to the category tests. Chi
           // fields and the GetCantang text play no part in which of An, Ty, Quan and the others
           // pass.
           string CanCuTinhDungthan = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio;

            string tangcan = GetCantang();
            // The four Can fields plus the GetCantang text as returned. Each label branch splits
            // this string and adds every token's rounded weight to the five Diem fields.
            string Cantinhhoadonhthe = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio + " " + GetCantang();
            // Both totals are rounded with Convert.ToInt32, which rounds halves to the even
            // neighbour: 7.5 becomes 8 and 6.5 becomes 6. Only a strictly larger supporting total
            // takes the Vượng side. Equal totals go to the else side, where 6 against 6 gives Hơi
            // Nhược because 6/3 = 2 and 6/2 = 3 are both below 6.
            if (Convert.ToInt32(diemNgay) > Convert.ToInt32(diemNgaySinh))
            {
                // The three strings are cleared before any branch runs. Each branch starts them
                // with plain assignments that happen only when a test passes, and later entries
                // are appended. Leftover text from an earlier call would otherwise be kept
                // whenever the first test fails.
                Dungthan = "";
                Kythan = "";
                HanhDungthan = "";
                // Integer division decides the Vượng level. With diemNgay 10, 10/3 = 3, so a
                // diemNgaySinh of 3 or less gives Cực Vượng. A diemNgaySinh of 4 or 5 fails here
                // and passes the /2 test (10/2 = 5), giving Hơi Vượng. From 6 to 9 the result is
                // Vượng.
                if (((Convert.ToInt32(diemNgay) / 3) >= Convert.ToInt32(diemNgaySinh)))
                {
                    vuongsuy = "Cực Vượng";
                    // These repeat the clearing done just before the level test, so entering this
                    // branch always starts from empty Dungthan and Kythan.
                    Dungthan = "";
                    Kythan = "";

                    // The split without arguments breaks on whitespace. Every token, CanNgay
                    // included, is weighed against ChiThang, and the same rounded weight goes into
                    // all five Diem fields.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // Each weight is converted to int on its own before it is added, so
                        // fractional weights are rounded per token. Two tokens weighing 0.5 each
                        // add 0 here, not the 1 that rounding their sum would give.
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // The single ampersand binds tighter than the double bar, so this test reads
                    // An, or Kieu together with Ty, or Kiep. Kieu alone fails it and Kieu with Ty
                    // passes it. Ty alone also fails it and is then caught by the else-if further
                    // down. The same grouping is repeated in all six label branches.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Compares two of the Diem fields. This method adds the same amounts to
                        // both, so the outcome follows the difference they held on entry, and
                        // equal values take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            // On this path Kythan is built in the order Ấn, Kiêu, Tỷ, Kiếp. Each
                            // entry has the form label, opening parenthesis, GetNguHanhDungHyKy
                            // result, closing parenthesis, comma and space. The first entry is
                            // assigned because Kythan is empty here.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            // Appends even when the Ấn test failed, in which case Kythan starts
                            // with the Kiêu entry.
                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            // Ty is checked on its own here, not paired with Kieu as in the branch
                            // condition.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // After this step Kythan can hold anywhere from none to all four of
                            // the Ấn, Kiêu, Tỷ and Kiếp entries.
                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // Tài is listed when either ChinhTai or ThienTai passes, and it opens
                            // Dungthan in this order. When both fail, Dungthan stays empty until a
                            // later test appends.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            // The HanhDungthan update is outside the test above, so the result for
                            // Tài is recorded even when neither Tài test passed. HanhDungthan is
                            // empty at this point, so the value is assigned rather than appended.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            // Thương is appended after Tài. If Tài was skipped, Dungthan starts
                            // with this entry.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            // Contains is a substring check on the comma-separated list, so text
                            // already present is not added again. If Thương and Tài give the same
                            // GetNguHanhDungHyKy result, it appears only once.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            // Thực is appended third in the Dungthan order of this sub-branch.
                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            // As with the other categories, the Thực result goes into HanhDungthan
                            // whether or not ThucThan passed.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // Quan and Sát are tested separately, so both can appear in Dungthan.
                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            // Adds the Quan result unless it is already in the list.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }


                            // Sát closes the Dungthan list. The text keeps its trailing comma and
                            // space.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                            // After this step HanhDungthan holds the distinct results for Tài,
                            // Thương, Thực, Quan and Sát in that order, each followed by a comma
                            // and a space.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }

                        }
                        else
                        {
                            // When DiemTy is larger, the order changes: Kythan starts with Tỷ and
                            // Kiếp before Ấn and Kiêu, and Dungthan starts with Thương. The tests
                            // are the same as in the first sub-branch; only the order of the text
                            // differs.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // Appended after Tỷ, or first if Ty failed.
                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // Ấn comes third on this path, after the Tỷ and Kiếp entries.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            // Kiêu ends the Kythan list on this path.
                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            // First Dungthan entry in this order. The assignment replaces nothing,
                            // since Dungthan was cleared earlier.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            // HanhDungthan is started by assignment with the Thương result. The
                            // Thực, Tài, Quan and Sát results follow, each only if its text is not
                            // already present.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            // Thực follows Thương in Dungthan.
                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // On this path Tài comes third instead of first, still gated on
                            // ChinhTai or ThienTai.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            // The Tài result is appended to HanhDungthan whatever the two Tài
                            // tests returned.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            // Quan follows Tài.
                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            // Skipped if the Quan result is already in the list.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }

                            // Sát closes Dungthan in this sub-branch as well.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                            // HanhDungthan here holds the distinct results for Thương, Thực, Tài,
                            // Quan and Sát in that order.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }

                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Reached when the first test failed yet Ty or Kiep holds. A true Kiep
                        // would have passed the first test, so with the same answers this path has
                        // Ty true, and An and Kieu false.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // The Kythan order on this path is Tỷ, Kiếp, Ấn, Kiêu, the same as when
                        // DiemTy is larger.
                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        // Appended only if An passes.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        // Appended only if Kieu passes.
                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        // The Dungthan and HanhDungthan part follows the order Thương, Thực, Tài,
                        // Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // The first HanhDungthan value is assigned; later ones append after a
                        // Contains check.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài is listed if either ChinhTai or ThienTai passes.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát is the last Dungthan entry on this path.
                        if (Sat(CanNgay, CanCuTinhDungthan))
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
                        // Reached when the first test and the Ty-or-Kiep test both fail, which
                        // means An, Ty and Kiep are false. Kieu may still be true, since above it
                        // only counted when paired with Ty. Example: with Kieu true and the other
                        // three false, the Tỷ, Kiếp and Ấn checks add nothing, and Kythan ends up
                        // holding only the Kiêu entry.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // Appends to whatever the Tỷ check left, possibly nothing.
                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }


                        // Ấn is checked here too, so a true An still adds its entry.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        // The Kiêu entry is appended last in the Kythan order.
                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        // The Dungthan part uses the same Thương, Thực, Tài, Quan, Sát order as
                        // the other paths that start with Thương.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // Unconditionally starts HanhDungthan with the Thương result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài sits in the middle of the Dungthan order on this path.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        // Quan follows Tài.
                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát closes Dungthan for Cực Vượng.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }

                        // After this step HanhDungthan has up to five distinct entries, fewer when
                        // categories share a result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }

                }
                else if (((Convert.ToInt32(diemNgay) / 2) >= Convert.ToInt32(diemNgaySinh)))
                {
                    // Hơi Vượng: the /3 test failed, but after integer division support is still
                    // at least twice the opposition. Example: diemNgay 9 and diemNgaySinh 4 give
                    // 9/3 = 3, which is below 4, and 9/2 = 4, which is at least 4.
                    vuongsuy = "Hơi Vượng";
                    // All three strings are cleared again, including HanhDungthan, which was
                    // already emptied before the levels were chosen.
                    Dungthan = "";
                    HanhDungthan = "";
                    Kythan = "";

                    // Same accumulation as in the Cực Vượng branch. Only one label branch runs per
                    // call, so the Diem fields get one pass over the tokens per call.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        // Each Diem field gets the same rounded weight for the token.
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // Same grouping as in the other branches: An, or Kieu together with Ty, or
                    // Kiep.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Again, equal Dieman and DiemTy take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            // Kythan follows the order Ấn, Kiêu, Tỷ, Kiếp, the same as the Cực
                            // Vượng path where Dieman is not smaller.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // Dungthan follows the order Tài, Thương, Thực, Quan, Sát, matching
                            // the Cực Vượng sub-branch where Dieman is not smaller.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            // The Tài result starts HanhDungthan by assignment, even when no Tài
                            // test passed.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            // Added after the Tài result unless its text is already present.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // Quan is added to Dungthan only when Quan passes. Its HanhDungthan
                            // entry below does not depend on that test.
                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }


                            // Sát is the fifth and last Dungthan candidate.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                            // HanhDungthan ends with the distinct results for Tài, Thương, Thực,
                            // Quan and Sát.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }

                        }
                        else
                        {
                            // DiemTy is larger here, so Kythan lists Tỷ and Kiếp before Ấn and
                            // Kiêu.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            // Dungthan starts with Thương on this path.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            // HanhDungthan starts with the Thương result.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // Tài comes third on this path.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }

                            // Sát closes the list.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }

                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Ty-or-Kiep path for Hơi Vượng. Kythan here is built only from the Tỷ and
                        // Kiếp checks, and the Ấn and Kiêu checks are not made.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // Appended after Tỷ, or first if Ty failed.
                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        // Dungthan follows the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // Unconditional start of HanhDungthan with the Thương result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài is listed if either Tài test passes.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát is the last Dungthan entry on this path.
                        if (Sat(CanNgay, CanCuTinhDungthan))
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
                        // Fallback path for Hơi Vượng, reached when An, Ty and Kiep all fail.
                        // Kythan can only gain entries from the checks that still pass, such as
                        // Kieu.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }


                        // Ấn is checked here as well, even though it was part of the failed
                        // condition above.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        // Dungthan is built in the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // HanhDungthan is started fresh here.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài comes third.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát closes the list for Hơi Vượng.
                        if (Sat(CanNgay, CanCuTinhDungthan))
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
                    // Vượng: support wins but, after integer division, is less than twice the
                    // opposition. Example: diemNgay 9 and diemNgaySinh 5 give 9/2 = 4, which is
                    // below 5. So does 7 against 6, since 7/2 = 3.
                    vuongsuy = "Vượng";
                    // All three strings are reset, as in the other two Vượng branches.
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";

                    // Same accumulation into the five Diem fields as in the other branches.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // Same An, or Kieu with Ty, or Kiep test.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Equal Dieman and DiemTy take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            // Kythan follows the order Ấn, Kiêu, Tỷ, Kiếp.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // Dungthan starts with Tài when ChinhTai or ThienTai passes.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            // HanhDungthan starts with the Tài result regardless of the Tài tests.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // Quan follows Thực in this order.
                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }

                            // Sát closes Dungthan.
                            if (Sat(CanNgay, CanCuTinhDungthan))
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
                            // DiemTy is larger: Kythan starts with Tỷ and Kiếp.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            // Dungthan starts with Thương on this path.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            // HanhDungthan is restarted with the Thương result.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                            }

                            // Tài comes third.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                            }

                            // Sát closes the list.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                            }
                        }

                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Ty-or-Kiep path for Vượng. Unlike the matching Hơi Vượng path, it also
                        // checks Ấn and Kiêu for Kythan.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        // Dungthan follows the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // Unconditional start of HanhDungthan.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài is listed if either Tài test passes.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát is the last candidate.
                        if (Sat(CanNgay, CanCuTinhDungthan))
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
                        // Fallback path for Vượng, reached when An, Ty and Kiep all fail.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }


                        // Ấn is still checked and appended if it passes.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        // Dungthan starts with Thương.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        // HanhDungthan starts with the Thương result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thương")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Thương") + ", ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Thực")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Thực") + ", ";
                        }

                        // Tài comes third.
                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tài")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tài") + ", ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Quan")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Quan") + ", ";
                        }

                        // Sát closes the list for Vượng.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Sát")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Sát") + ", ";
                        }
                    }
                }

                // Shared by all three Vượng labels. If no test added anything to Dungthan, it
                // becomes Thương then Thực, without calling ThuongQuan or ThucThan and without
                // changing HanhDungthan.
                if (Dungthan == "")
                {
                    // Assigned because Dungthan is known to be empty here.
                    Dungthan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                    Dungthan = Dungthan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                }


                // Likewise, an empty Kythan becomes Ấn then Tỷ, whatever An and Ty returned.
                if (Kythan == "")
                {
                    // The fallback entries use the same label, parenthesis, comma and space format
                    // as the rest of the list.
                    Kythan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                    Kythan = Kythan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                }
                
            }
            else
            {
                // Nhược side, reached when rounded diemNgay is not greater than rounded
                // diemNgaySinh, ties included. Cực Nhược needs diemNgaySinh/3 to reach diemNgay.
                // With diemNgaySinh 9, a diemNgay of 3 or less qualifies, 4 gives Nhược because
                // 9/2 = 4, and 5 to 9 gives Hơi Nhược.
                if (((Convert.ToInt32(diemNgaySinh) / 3) >= Convert.ToInt32(diemNgay)))
                {
                    // The three strings are cleared here too, because this side's paths also
                    // assign their first entries only when a test passes.
                    vuongsuy = "Cực Nhược";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // Same accumulation into the five Diem fields as on the Vượng side.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // Same test as on the Vượng side, but the roles swap. The An, Kieu, Ty and
                    // Kiep categories feed Dungthan and HanhDungthan, while Tài, Thương, Thực,
                    // Quan and Sát feed Kythan.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Equal Dieman and DiemTy take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                // Dungthan starts with Ấn when An passes, followed by Kiêu, Tỷ and
                                // Kiếp.
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            // HanhDungthan records the An result even when the An test failed. The
                            // Kiêu, Tỷ and Kiếp results follow, each skipped if its text is
                            // already present.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            // Substring check: a Kiêu result equal to the Ấn result is not listed
                            // twice.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // Adds the Tỷ result if it is not already present.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            // After this step HanhDungthan holds the distinct results for Ấn,
                            // Kiêu, Tỷ and Kiếp.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // On this side Kythan has no element list beside it. Its entries are
                            // only the labels with their GetNguHanhDungHyKy text.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            // The Kythan order here is Tài, Thương, Thực, Quan, Sát.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            // Sát closes Kythan.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                        }
                        else
                        {
                            // DiemTy is larger: Dungthan lists Tỷ and Kiếp before Ấn and Kiêu.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // HanhDungthan starts with the Tỷ result on this path.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // Ấn comes third here.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            // Kythan starts with Thương on this path, followed by Thực, Tài, Quan
                            // and Sát.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            // Tài is added to Kythan when either ChinhTai or ThienTai passes.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Ty-or-Kiep path for Cực Nhược. With the same answers, Ty is true and An
                        // and Kieu are false.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan starts with the Tỷ result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        // Ấn is checked here as well.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan follows the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát closes Kythan.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Fallback path for Cực Nhược, reached when An, Ty and Kiep all fail. Only
                        // a true Kieu among the first four can add to Dungthan here.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan is still started with the Tỷ result, even though Ty failed.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        // The Ấn check is made and appended if it passes.
                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan is built in the same Thương-first order.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát ends Kythan for Cực Nhược.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }

                }
                else if (((Convert.ToInt32(diemNgaySinh) / 2) >= Convert.ToInt32(diemNgay)))
                {
                    // Nhược: the /3 test failed, but after integer division opposition is at least
                    // twice the support. Example: diemNgaySinh 9 and diemNgay 4 give 9/3 = 3,
                    // which is below 4, and 9/2 = 4, which is at least 4.
                    vuongsuy = "Nhược";
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";
                    // Same accumulation into the five Diem fields.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // Same An, or Kieu with Ty, or Kiep test.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Equal Dieman and DiemTy take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            // Dungthan follows the order Ấn, Kiêu, Tỷ, Kiếp.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            // HanhDungthan starts with the Ấn result regardless of the An test.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // Kythan follows the order Tài, Thương, Thực, Quan, Sát.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            // Sát closes Kythan.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                        }
                        else
                        {
                            // DiemTy is larger: Dungthan starts with Tỷ.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // HanhDungthan starts with the Tỷ result.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            // Kythan starts with Thương.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            // Tài comes third in Kythan.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Ty-or-Kiep path for Nhược.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan starts with the Tỷ result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan follows the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát closes Kythan.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Fallback path for Nhược, reached when An, Ty and Kiep all fail.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan is started with the Tỷ result regardless of Ty.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan starts with Thương.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát ends Kythan for Nhược.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                }
                else
                {
                    // Hơi Nhược: opposition is at least as large as support but less than twice it
                    // after integer division. Examples: 9 against 5 (9/2 = 4, which is below 5),
                    // and every tie such as 6 against 6.
                    vuongsuy = "Hơi Nhược";
                    // Reset as in the other five branches.
                    Dungthan = "";
                    Kythan = "";
                    HanhDungthan = "";

                    // Same accumulation into the five Diem fields.
                    canchiArr = Cantinhhoadonhthe.Split();
                    for (int i = 0; i < canchiArr.Length; i++)
                    {
                        string item = canchiArr[i];
                        Dieman = Dieman + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        DiemTy = DiemTy + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemthuc = Diemthuc + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemquan = Diemquan + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                        Diemtai = Diemtai + Convert.ToInt32(GetDiemvuong(ChiThang, item));
                    }

                    // Same An, or Kieu with Ty, or Kiep test.
                    if (An(CanNgay, CanCuTinhDungthan) || Kieu(CanNgay, CanCuTinhDungthan) & Ty(CanNgay, CanCuTinhDungthan) ||
                        Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Equal Dieman and DiemTy take this first sub-branch.
                        if (Dieman >= DiemTy)
                        {
                            // Dungthan follows the order Ấn, Kiêu, Tỷ, Kiếp.
                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            // HanhDungthan starts with the Ấn result.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            // Kythan follows the order Tài, Thương, Thực, Quan, Sát.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            // Sát closes Kythan.
                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }

                        }
                        else
                        {
                            // DiemTy is larger: Dungthan starts with Tỷ, then Kiếp, Ấn and Kiêu.
                            if (Ty(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                            }

                            // HanhDungthan starts with the Tỷ result.
                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                            {
                                HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                            }

                            if (Kiep(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                            }

                            if (An(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                            }

                            if (Kieu(CanNgay, CanCuTinhDungthan))
                            {
                                Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                            }

                            if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                            {
                                HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                            }

                            // Kythan starts with Thương.
                            if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                            }

                            if (ThucThan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                            }

                            // Tài is listed if either Tài test passes.
                            if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                            }

                            if (Quan(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                            }

                            if (Sat(CanNgay, CanCuTinhDungthan))
                            {
                                Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                            }
                        }
                    }
                    else if (Ty(CanNgay, CanCuTinhDungthan) || Kiep(CanNgay, CanCuTinhDungthan))
                    {
                        // Ty-or-Kiep path for Hơi Nhược.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan starts with the Tỷ result.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan follows the order Thương, Thực, Tài, Quan, Sát.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát closes Kythan.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                    else
                    {
                        // Fallback path for Hơi Nhược, reached when An, Ty and Kiep all fail.
                        if (Ty(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                        }

                        // HanhDungthan is started with the Tỷ result regardless of Ty.
                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Tỷ")))
                        {
                            HanhDungthan = GetNguHanhDungHyKy(CanNgay, "Tỷ") + ", ";
                        }

                        if (Kiep(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiếp(" + GetNguHanhDungHyKy(CanNgay, "Kiếp") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiếp")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiếp") + ", ";
                        }

                        if (An(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Ấn")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Ấn") + ", ";
                        }

                        if (Kieu(CanNgay, CanCuTinhDungthan))
                        {
                            Dungthan = Dungthan + "Kiêu(" + GetNguHanhDungHyKy(CanNgay, "Kiêu") + "), ";
                        }

                        if (!HanhDungthan.Contains(GetNguHanhDungHyKy(CanNgay, "Kiêu")))
                        {
                            HanhDungthan = HanhDungthan + GetNguHanhDungHyKy(CanNgay, "Kiêu") + ", ";
                        }

                        // Kythan starts with Thương.
                        if (ThuongQuan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                        }

                        if (ThucThan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                        }

                        if (ChinhTai(CanNgay, CanCuTinhDungthan) || ThienTai(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Tài(" + GetNguHanhDungHyKy(CanNgay, "Tài") + "), ";
                        }

                        if (Quan(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Quan(" + GetNguHanhDungHyKy(CanNgay, "Quan") + "), ";
                        }

                        // Sát ends Kythan for Hơi Nhược.
                        if (Sat(CanNgay, CanCuTinhDungthan))
                        {
                            Kythan = Kythan + "Sát(" + GetNguHanhDungHyKy(CanNgay, "Sát") + "), ";
                        }
                    }
                }

                // Shared by the three Nhược labels: an empty Kythan becomes Thương then Thực,
                // without calling ThuongQuan or ThucThan.
                if (Kythan == "")
                {
                    // Assigned because Kythan is known to be empty here.
                    Kythan = "Thương(" + GetNguHanhDungHyKy(CanNgay, "Thương") + "), ";
                    Kythan = Kythan + "Thực(" + GetNguHanhDungHyKy(CanNgay, "Thực") + "), ";
                }

                // An empty Dungthan becomes Ấn then Tỷ. HanhDungthan is left as the chosen path
                // built it.
                if (Dungthan == "")
                {
                    // Same entry format as the rest of the list, trailing comma and space
                    // included.
                    Dungthan = "Ấn(" + GetNguHanhDungHyKy(CanNgay, "Ấn") + "), ";
                    Dungthan = Dungthan + "Tỷ(" + GetNguHanhDungHyKy(CanNgay, "Tỷ") + "), ";
                }
            }
            // The label is kept in a field as well as returned, so it can be read after the call
            // without calling again.
            Nhatchuvuongsuy = vuongsuy;
            // Always one of the six labels.
            return vuongsuy;
        }
    }
}
