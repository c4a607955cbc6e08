/*
 * Lookup tables over Vietnamese stem and branch strings: five-element labels, nạp âm names,
 * stem-pair combination and transformation text, season labels for month branches, and numeric
 * scores per month branch. Every match is exact, ordinal string equality, so callers must pass the
 * same spelling, Unicode form and single-space separators as the literals. GetNguhopHoacuc reads
 * the class fields ChiThang, CanNgay, CanThang, CanNam and CanGio and turns ChiThang into an
 * element label with GetNguhanh1. For "namdaivan" it also pulls a branch out of GetDaiVan's result
 * with GetCanchiDaivan. GetDiemvuong, called directly or through Getmua, writes the shared
 * DiemMoc, DiemHoa, DiemTho, DiemKim and DiemThuy fields, some by assignment and some by addition,
 * so the order of its calls changes those totals.
 */
using System;
using System.Collections;
using Xamarin.Forms;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Returns true for the five stem pairs Giáp–Kỷ, Ất–Canh, Bính–Tân, Đinh–Nhâm and Mậu–Quý,
        /// in either order, and false for every other pair, including two equal stems, unknown
        /// strings or null. Each test can only set true and never resets it, so the order of the
        /// ten tests does not matter. For example, ("Kỷ", "Giáp") matches the sixth test and
        /// returns true, while ("Giáp", "Canh") matches none and returns false.
        /// </summary>
        public bool GetNguhop(string CanChu, string CanKhach)
        {
            bool Nguhop = false;
            try
            {
                // & here is the non-short-circuit AND. With two plain string comparisons it gives
                // the same result as && would; both sides are simply always evaluated.
                if (CanChu == "Giáp" & CanKhach == "Kỷ")
                {
                    Nguhop = true;
                }
                if (CanChu == "Ất" & CanKhach == "Canh")
                {
                    Nguhop = true;
                }
                if (CanChu == "Bính" & CanKhach == "Tân")
                {
                    Nguhop = true;
                }
                if (CanChu == "Đinh" & CanKhach == "Nhâm")
                {
                    Nguhop = true;
                }
                if (CanChu == "Mậu" & CanKhach == "Quý")
                {
                    Nguhop = true;
                }
                if (CanChu == "Kỷ" & CanKhach == "Giáp")
                {
                    Nguhop = true;
                }
                if (CanChu == "Canh" & CanKhach == "Ất")
                {
                    Nguhop = true;
                }
                if (CanChu == "Tân" & CanKhach == "Bính")
                {
                    Nguhop = true;
                }
                if (CanChu == "Nhâm" & CanKhach == "Đinh")
                {
                    Nguhop = true;
                }
                if (CanChu == "Quý" & CanKhach == "Mậu")
                {
                    Nguhop = true;
                }

            }
            catch (Exception ex)
            {
            }
            return Nguhop;
        }
        /// <summary>
        /// Builds a sentence saying whether CanChu and CanKhach combine into an element, and
        /// dieukien chooses which test applies. For "ngaythang", "ngaygio" and "thangnam", a pair
        /// transforms only when the element of the ChiThang field equals that pair's target
        /// element; if nothing matches, the result is "". "namdaivan" also accepts the element of
        /// the branch taken from GetDaiVan's result. Any other dieukien, null included (a null
        /// string switch falls to default), gets the "không hoá cục" sentence without any test.
        /// CanChu and CanKhach are not checked for being a combining pair in that default case.
        /// </summary>
        public string GetNguhopHoacuc(string canchithang, string CanChu, string CanKhach,long d,long m,long y,long TimeZone,int Sodaivan,string dieukien,string Gioitinh)
        {
            // Starts as "" rather than null, so callers always receive a string even when no rule
            // applies or a helper throws.
            string Nguhophoacuc = "";
            try
            {
                switch (dieukien)
                {
                    case "ngaythang":
                        // The gate passes unless Quan and Sat both return true, because it joins
                        // two "== false" tests with |. Since | does not short-circuit, both
                        // methods run every time. Each receives the CanNgay field and a single
                        // string made of CanThang, CanNam and CanGio joined by single spaces.
                        if (Quan(CanNgay, CanThang + " " + CanNam + " " + CanGio) == false | Sat(CanNgay, CanThang + " " + CanNam + " " + CanGio) == false)
                        {
                            // ChiThang is the class field, not the canchithang parameter.
                            // GetNguhanh1 gives it one element label, so only one of the five
                            // element blocks below can match. For example, ChiThang "Thìn" gives
                            // "Thổ", and then Giáp with Kỷ returns "Giáp và Kỷ hợp hoá Thổ cục. ".
                            // A pair whose element block does not match leaves the result "".
                            if (GetNguhanh1(ChiThang) == "Thổ")
                            {
                                if (CanChu == "Giáp" & CanKhach == "Kỷ")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                                }
                                if (CanChu == "Kỷ" & CanKhach == "Giáp")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                                }

                            }
                            // Each element block checks only its own stem pair in both orders.
                            // Placing a pair under a different element would change which month
                            // branches let it transform.
                            if (GetNguhanh1(ChiThang) == "Kim")
                            {
                                if (CanChu == "Ất" & CanKhach == "Canh")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                                }
                                if (CanChu == "Canh" & CanKhach == "Ất")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                                }
                            }
                            // The key "Thủy" must match GetNguhanh1's spelling exactly. The
                            // sentence text uses the spelling "Thuỷ", which is only displayed and
                            // never compared.
                            if (GetNguhanh1(ChiThang) == "Thủy")
                            {
                                if (CanChu == "Bính" & CanKhach == "Tân")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                                }
                                if (CanChu == "Tân" & CanKhach == "Bính")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                                }
                            }
                            if (GetNguhanh1(ChiThang) == "Mộc")
                            {
                                if (CanChu == "Đinh" & CanKhach == "Nhâm")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                                }
                                if (CanChu == "Nhâm" & CanKhach == "Đinh")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                                }
                            }
                            // As with Thủy, the key "Hỏa" must match GetNguhanh1's output, while
                            // the sentence text spells it "Hoả". For example, ChiThang "Ngọ" gives
                            // "Hỏa", and Quý with Mậu returns "Quý và Mậu hợp hoá Hoả cục. ".
                            if (GetNguhanh1(ChiThang) == "Hỏa")
                            {
                                if (CanChu == "Mậu" & CanKhach == "Quý")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                                }
                                if (CanChu == "Quý" & CanKhach == "Mậu")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                                }
                            }
                        }
                        break;
                    // This case has the same Quan/Sat gate and the same element blocks as
                    // "ngaythang"; only the dieukien value differs. A change to one case has to be
                    // repeated in the other to keep them alike.
                    case "ngaygio":
                        // The gate arguments come from the same class fields as in "ngaythang",
                        // not from CanChu or CanKhach. For a given object state, both cases
                        // therefore pass or fail the gate together.
                        if (Quan(CanNgay, CanThang + " " + CanNam + " " + CanGio) == false | Sat(CanNgay, CanThang + " " + CanNam + " " + CanGio) == false)
                        {
                            if (GetNguhanh1(ChiThang) == "Thổ")
                            {
                                if (CanChu == "Giáp" & CanKhach == "Kỷ")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                                }
                                if (CanChu == "Kỷ" & CanKhach == "Giáp")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                                }

                            }
                            if (GetNguhanh1(ChiThang) == "Kim")
                            {
                                if (CanChu == "Ất" & CanKhach == "Canh")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                                }
                                if (CanChu == "Canh" & CanKhach == "Ất")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                                }
                            }
                            if (GetNguhanh1(ChiThang) == "Thủy")
                            {
                                if (CanChu == "Bính" & CanKhach == "Tân")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                                }
                                if (CanChu == "Tân" & CanKhach == "Bính")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                                }
                            }
                            if (GetNguhanh1(ChiThang) == "Mộc")
                            {
                                if (CanChu == "Đinh" & CanKhach == "Nhâm")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                                }
                                if (CanChu == "Nhâm" & CanKhach == "Đinh")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                                }
                            }
                            if (GetNguhanh1(ChiThang) == "Hỏa")
                            {
                                if (CanChu == "Mậu" & CanKhach == "Quý")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                                }
                                if (CanChu == "Quý" & CanKhach == "Mậu")
                                {
                                    Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                                }
                            }
                        }
                        break;
                    // This case has no Quan/Sat gate, so the pair transforms whenever the month
                    // branch element matches, whatever the other pillars hold.
                    case "thangnam":
                        // Example: ChiThang "Thân" gives "Kim" from GetNguhanh1. Ất with Canh then
                        // skips the Thổ block and returns "Ất và Canh hợp hoá Kim cục. ".
                        if (GetNguhanh1(ChiThang) == "Thổ")
                        {
                            if (CanChu == "Giáp" & CanKhach == "Kỷ")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                            }
                            if (CanChu == "Kỷ" & CanKhach == "Giáp")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                            }

                        }
                        if (GetNguhanh1(ChiThang) == "Kim")
                        {
                            if (CanChu == "Ất" & CanKhach == "Canh")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                            }
                            if (CanChu == "Canh" & CanKhach == "Ất")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                            }
                        }
                        if (GetNguhanh1(ChiThang) == "Thủy")
                        {
                            if (CanChu == "Bính" & CanKhach == "Tân")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                            }
                            if (CanChu == "Tân" & CanKhach == "Bính")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                            }
                        }
                        if (GetNguhanh1(ChiThang) == "Mộc")
                        {
                            if (CanChu == "Đinh" & CanKhach == "Nhâm")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                            }
                            if (CanChu == "Nhâm" & CanKhach == "Đinh")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                            }
                        }
                        if (GetNguhanh1(ChiThang) == "Hỏa")
                        {
                            if (CanChu == "Mậu" & CanKhach == "Quý")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                            }
                            if (CanChu == "Quý" & CanKhach == "Mậu")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                            }
                        }
                        break;
                    // Each block here passes if either the month branch element or the element of
                    // the second word of GetDaiVan(canchithang, Sodaivan, Gioitinh) matches.
                    // Because there are two sources, two blocks can pass in the same call. Each
                    // pair still appears in only one block, so at most one "hoá" sentence is
                    // written.
                    case "namdaivan":
                        // Both sides of | are evaluated, so GetDaiVan and GetCanchiDaivan run once
                        // per block, up to five times in one call. If GetDaiVan's result has no
                        // second word, GetCanchiDaivan returns "". GetNguhanh1("") also returns
                        // "", which matches no label, so only the month branch test then decides.
                        if (GetNguhanh1(ChiThang) == "Thổ" | GetNguhanh1(GetCanchiDaivan(GetDaiVan(canchithang,Sodaivan,Gioitinh),"chi")) == "Thổ")
                        {
                            if (CanChu == "Giáp" & CanKhach == "Kỷ")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                            }
                            if (CanChu == "Kỷ" & CanKhach == "Giáp")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thổ cục. ";
                            }

                        }
                        if (GetNguhanh1(ChiThang) == "Kim" | GetNguhanh1(GetCanchiDaivan(GetDaiVan(canchithang, Sodaivan, Gioitinh), "chi")) == "Kim")
                        {
                            if (CanChu == "Ất" & CanKhach == "Canh")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                            }
                            if (CanChu == "Canh" & CanKhach == "Ất")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Kim cục. ";
                            }
                        }
                        if (GetNguhanh1(ChiThang) == "Thủy" | GetNguhanh1(GetCanchiDaivan(GetDaiVan(canchithang, Sodaivan, Gioitinh), "chi")) == "Thủy")
                        {
                            if (CanChu == "Bính" & CanKhach == "Tân")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                            }
                            if (CanChu == "Tân" & CanKhach == "Bính")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Thuỷ cục. ";
                            }
                        }
                        if (GetNguhanh1(ChiThang) == "Mộc" | GetNguhanh1(GetCanchiDaivan(GetDaiVan(canchithang, Sodaivan, Gioitinh), "chi")) == "Mộc")
                        {
                            if (CanChu == "Đinh" & CanKhach == "Nhâm")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                            }
                            if (CanChu == "Nhâm" & CanKhach == "Đinh")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Mộc cục. ";
                            }
                        }
                        // Only this element block carries an else. Order matters: the else first
                        // writes the "không hoá cục" sentence for any pair other than Mậu–Quý that
                        // no block above has transformed. The
                        // Quý–Mậu test below then overwrites it, so both orders of the pair still
                        // end up as "hoá Hoả cục". Moving the Quý–Mậu test above the if/else would
                        // let the else clobber it.
                        if (GetNguhanh1(ChiThang) == "Hỏa" | GetNguhanh1(GetCanchiDaivan(GetDaiVan(canchithang, Sodaivan, Gioitinh), "chi")) == "Hỏa")
                        {
                            // This test is reached only when the Hỏa check passes. So in
                            // "namdaivan" a pair gets the "không hoá cục" sentence only when one
                            // of the two source elements is Hỏa. When neither source is Hỏa and no
                            // block transformed the pair, the result stays "".
                            if (CanChu == "Mậu" & CanKhach == "Quý")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                            }
                            else if (Nguhophoacuc == "")
                            {
                                // The emptiness check keeps a sentence an earlier block has
                                // already written. Example: the month branch is Ngọ (Hỏa), the
                                // luck branch is Thổ, and the pair is Giáp–Kỷ. The Thổ block
                                // writes the transformation, and this else leaves it alone.
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp nhưng không hoá cục. ";
                            }
                            if (CanChu == "Quý" & CanKhach == "Mậu")
                            {
                                Nguhophoacuc = CanChu + " và " + CanKhach + " hợp hoá Hoả cục. ";
                            }
                        }
                        break;
                    default:
                        // Reached for any unlisted dieukien, including null and "". It does not
                        // look at the stems or at ChiThang.
                        Nguhophoacuc = CanChu + " và " + CanKhach + " hợp nhưng không hoá cục. ";
                        break;
                }
            }
            catch (Exception ex)
            {

            }
            // An exception from any helper is swallowed by the empty catch, for example
            // GetNguhanh1 receiving a null ChiThang. The method then returns whatever text was
            // built before the throw, often "".
            return Nguhophoacuc;
        }
        /// <summary>
        /// Returns false for every input; neither parameter is read.
        /// </summary>
        public bool Tamhophoacuc(string Chichu, string Chikhach)
        {
            return false;
        }
        /// <summary>
        /// Maps a month branch to a season label, taking the branches in groups of three starting
        /// from Dần and naming them Mạnh, Trọng and Quý in order. For example, "Tỵ" gives "Tháng
        /// 'Mạnh Hạ'" and "Sửu" gives "Tháng 'Quý Đông'". An unrecognized branch returns "". Only
        /// one test can match, because the twelve keys are distinct.
        /// </summary>
        public string Getmua(string Chithang, string Canngay)
        {
            string Mua = "";
            if (Chithang == "Dần")
            {
                Mua = "Tháng 'Mạnh Xuân'";
            }
            if (Chithang == "Mão")
            {
                Mua = "Tháng 'Trọng Xuân'";
            }
            if (Chithang == "Thìn")
            {
                Mua = "Tháng 'Quý Xuân'";
            }
            if (Chithang == "Tỵ")
            {
                Mua = "Tháng 'Mạnh Hạ'";
            }
            if (Chithang == "Ngọ")
            {
                Mua = "Tháng 'Trọng Hạ'";
            }
            if (Chithang == "Mùi")
            {
                Mua = "Tháng 'Quý Hạ'";
            }
            if (Chithang == "Thân")
            {
                Mua = "Tháng 'Mạnh Thu'";
            }
            if (Chithang == "Dậu")
            {
                Mua = "Tháng 'Trọng Thu'";
            }
            if (Chithang == "Tuất")
            {
                Mua = "Tháng 'Quý Thu'";
            }
            if (Chithang == "Hợi")
            {
                Mua = "Tháng 'Mạnh Đông'";
            }
            if (Chithang == "Tý")
            {
                Mua = "Tháng 'Trọng Đông'";
            }
            if (Chithang == "Sửu")
            {
                Mua = "Tháng 'Quý Đông'";
            }
            // The score GetDiemvuong returns is discarded, but the call still updates one of the
            // Diem* fields when Canngay is a recognized token. A Canngay such as Ất is in a group
            // that adds, so each Getmua call with it adds to DiemMoc again. A Canngay such as Giáp
            // instead resets DiemMoc.
            GetDiemvuong(Chithang, Canngay);
            return Mua;
        }
        /// <summary>
        /// Maps a stem–branch combination to one of thirty nạp âm names, with two combinations
        /// sharing each name. The key must be exactly the stem, one space, then the branch; for
        /// example, "Giáp Tý" gives "Hải Trung Kim". Any other string returns "", including
        /// branch-first order, extra spaces, a different Unicode form, or null, which matches no
        /// case.
        /// </summary>
        public string GetNapAm1(string CanChi)
        {
            string napAm = "";
            try
            {
                switch (CanChi)
                {
                    // Cases are grouped by the element that ends each name: Kim here, then Hỏa,
                    // Mộc, Thổ and Thủy, with six names and twelve keys per group, sixty keys in
                    // all.
                    case "Giáp Tý":
                    case "Ất Sửu":
                        napAm = "Hải Trung Kim";
                        break;
                    case "Quý Dậu":
                    case "Nhâm Thân":
                        napAm = "Kiếm Phong Kim";
                        break;
                    case "Tân Tỵ":
                    case "Canh Thìn":
                        napAm = "Bạch Lạp Kim";
                        break;
                    case "Ất Mùi":
                    case "Giáp Ngọ":
                        napAm = "Sa Trung Kim";
                        break;
                    case "Quý Mão":
                    case "Nhâm Dần":
                        napAm = "Kim Bạch Kim";
                        break;
                    case "Tân Hợi":
                    case "Canh Tuất":
                        napAm = "Thoa Xuyến Kim";
                        break;

                    case "Bính Dần":
                    case "Đinh Mão":
                        napAm = "Lò Trung Hỏa";
                        break;
                    case "Ất Hợi":
                    case "Giáp Tuất":
                        napAm = "Sơn Đầu Hỏa";
                        break;
                    case "Mậu Tý":
                    case "Kỷ Sửu":
                        napAm = "Bích Lôi Hỏa";
                        break;
                    case "Bính Thân":
                    case "Đinh Dậu":
                        napAm = "Sơn Hạ Hỏa";
                        break;
                    case "Giáp Thìn":
                    case "Ất Tỵ":
                        napAm = "Phú Đăng Hỏa";
                        break;
                    case "Mậu Ngọ":
                    case "Kỷ Mùi":
                        // This name, like "Đại Hải Thuỷ" below, ends with the spelling Hoả or
                        // Thuỷ, while the other names in their groups use Hỏa or Thủy. Code that
                        // compares the last word of a returned name has to accept both spellings.
                        napAm = "Thiên Thượng Hoả";
                        break;

                    case "Mậu Thìn":
                    case "Kỷ Tỵ":
                        napAm = "Đại Lâm Mộc";
                        break;
                    case "Quý Mùi":
                    case "Nhâm Ngọ":
                        napAm = "Dương Liễu Mộc";
                        break;
                    case "Tân Mão":
                    case "Canh Dần":
                        napAm = "Tùng Bách Mộc";
                        break;
                    case "Kỷ Hợi":
                    case "Mậu Tuất":
                        napAm = "Bình Địa Mộc";
                        break;
                    case "Quý Sửu":
                    case "Nhâm Tý":
                        napAm = "Tang Thạch Mộc";
                        break;
                    case "Tân Dậu":
                    case "Canh Thân":
                        napAm = "Thạch Lựu Mộc";
                        break;

                    case "Tân Mùi":
                    case "Canh Ngọ":
                        napAm = "Lộ Bàng Thổ";
                        break;
                    case "Mậu Dần":
                    case "Kỷ Mão":
                        napAm = "Thành Đầu Thổ";
                        break;
                    case "Bính Tuất":
                    case "Đinh Hợi":
                        napAm = "Ốc Thượng Thổ";
                        break;
                    case "Tân Sửu":
                    case "Canh Tý":
                        napAm = "Bích Thượng Thổ";
                        break;
                    case "Kỷ Dậu":
                    case "Mậu Thân":
                        napAm = "Đại Dịch Thổ";
                        break;
                    case "Đinh Tỵ":
                    case "Bính Thìn":
                        napAm = "Sa Trung Thổ";
                        break;

                    case "Bính Tý":
                    case "Đinh Sửu":
                        napAm = "Giản Hạ Thủy";
                        break;
                    case "Ất Dậu":
                    case "Giáp Thân":
                        napAm = "Tuyền Trung Thủy";
                        break;
                    case "Quý Tỵ":
                    case "Nhâm Thìn":
                        napAm = "Trường Lưu Thủy";
                        break;
                    case "Bính Ngọ":
                    case "Đinh Mùi":
                        napAm = "Thiên Hà Thủy";
                        break;
                    case "Ất Mão":
                    case "Giáp Dần":
                        napAm = "Đại Khê Thủy";
                        break;
                    case "Quý Hợi":
                    case "Nhâm Tuất":
                        napAm = "Đại Hải Thuỷ";
                        break;
                }

            }
            catch (Exception ex)
            {
            }
            return napAm;
        }
        /// <summary>
        /// Returns only the element of a combination's nạp âm. It uses the same sixty keys, grouped
        /// the same way, as GetNapAm1, so "Giáp Tý" gives "Kim" here and "Hải Trung Kim" there. The
        /// labels "Hoả" and "Thuỷ" are spelled differently from GetNguhanh1's "Hỏa" and "Thủy".
        /// Comparing results of the two methods with == therefore fails even when the element is
        /// the same.
        /// </summary>
        public string GetNapAm(string CanChi)
        {
            string napAm = "";
            try
            {
                switch (CanChi)
                {

                    // Each element label covers twelve keys. Keys not listed, including null,
                    // leave napAm as "".
                    case "Giáp Tý":
                    case "Ất Sửu":
                    case "Tân Hợi":
                    case "Canh Tuất":
                    case "Quý Dậu":
                    case "Nhâm Thân":
                    case "Quý Mão":
                    case "Nhâm Dần":
                    case "Tân Tỵ":
                    case "Canh Thìn":
                    case "Giáp Ngọ":
                    case "Ất Mùi":
                        napAm = "Kim";
                        break;
                    case "Mậu Tý":
                    case "Kỷ Sửu":
                    case "Bính Dần":
                    case "Đinh Mão":
                    case "Ất Hợi":
                    case "Giáp Tuất":
                    case "Giáp Thìn":
                    case "Ất Tỵ":
                    case "Mậu Ngọ":
                    case "Kỷ Mùi":
                    case "Bính Thân":
                    case "Đinh Dậu":
                        napAm = "Hoả";
                        break;
                    case "Mậu Thìn":
                    case "Kỷ Tỵ":
                    case "Quý Mùi":
                    case "Nhâm Ngọ":
                    case "Kỷ Hợi":
                    case "Mậu Tuất":
                    case "Quý Sửu":
                    case "Nhâm Tý":
                    case "Canh Dần":
                    case "Tân Mão":
                    case "Tân Dậu":
                    case "Canh Thân":
                        napAm = "Mộc";
                        break;
                    case "Canh Ngọ":
                    case "Tân Mùi":
                    case "Tân Sửu":
                    case "Canh Tý":
                    case "Kỷ Mão":
                    case "Mậu Dần":
                    case "Bính Tuất":
                    case "Đinh Hợi":
                    case "Bính Thìn":
                    case "Đinh Tỵ":
                    case "Kỷ Dậu":
                    case "Mậu Thân":
                        napAm = "Thổ";
                        break;
                    case "Bính Tý":
                    case "Đinh Sửu":
                    case "Giáp Thân":
                    case "Ất Dậu":
                    case "Nhâm Thìn":
                    case "Quý Tỵ":
                    case "Giáp Dần":
                    case "Ất Mão":
                    case "Bính Ngọ":
                    case "Đinh Mùi":
                    case "Nhâm Tuất":
                    case "Quý Hợi":
                        napAm = "Thuỷ";
                        break;

                }

            }
            catch (Exception ex)
            {
            }
            return napAm;
        }
        /// <summary>
        /// Converts each whitespace-separated stem or branch into its element label plus a trailing
        /// space, and joins the labels in input order. For example, "Giáp Tý" gives "Mộc Thủy " and
        /// "Bính Ngọ Mậu" gives "Hỏa Hỏa Thổ ". Tokens that are not recognized add nothing. There
        /// is no try block here, so a null CanChi throws NullReferenceException to the caller.
        /// </summary>
        public string GetNguhanh(string CanChi)
        {
            string Nguhanh = "";

            // Split() with no arguments splits on any whitespace character and keeps empty
            // entries. Repeated spaces therefore produce empty tokens, which match no case.
            string[] cans = CanChi.Split();
            ArrayList Can = new ArrayList();
            foreach (string s in cans)
            {
                Can.Add(s);
            }
            for (int i = 0; i <= Can.Count - 1; i++)
            {
                // Stems and branches share one table. The branches Thìn, Tuất, Sửu and Mùi map to
                // Thổ together with the stems Mậu and Kỷ, so a recognized token gives one label
                // whether it is a stem or a branch.
                switch (Can[i].ToString())
                {
                    case "Giáp":
                    case "Ất":
                    case "Dần":
                    case "Mão":
                        Nguhanh += "Mộc ";
                        break;
                    case "Bính":
                    case "Đinh":
                    case "Tỵ":
                    case "Ngọ":
                        Nguhanh += "Hỏa ";
                        break;
                    case "Thìn":
                    case "Tuất":
                    case "Kỷ":
                    case "Mậu":
                    case "Sửu":
                    case "Mùi":
                        Nguhanh += "Thổ ";
                        break;
                    case "Thân":
                    case "Canh":
                    case "Dậu":
                    case "Tân":
                        Nguhanh += "Kim ";
                        break;
                    case "Nhâm":
                    case "Tý":
                    case "Quý":
                    case "Hợi":
                        Nguhanh += "Thủy ";
                        break;
                }
            }
            return Nguhanh;
        }
        /// <summary>
        /// Uses the same table as GetNguhanh, but each match overwrites the result. It therefore
        /// returns the element of the last recognized token, with no trailing space. "Giáp Tý"
        /// gives "Thủy", and a single branch such as "Ngọ" gives "Hỏa". It returns "" when no token
        /// is recognized and throws on null. GetNguhopHoacuc compares this output with exact
        /// labels, so the spellings here must stay in step with those comparisons.
        /// </summary>
        public string GetNguhanh1(string CanChi)
        {
            string Nguhanh = "";
            string[] cans = CanChi.Split();
            ArrayList Can = new ArrayList();
            foreach (string s in cans)
            {
                Can.Add(s);
            }
            for (int i = 0; i <= Can.Count - 1; i++)
            {
                // Each case assigns rather than appends. An earlier token's label is discarded
                // once a later token is recognized.
                switch (Can[i].ToString())
                {
                    case "Giáp":
                    case "Ất":
                    case "Dần":
                    case "Mão":
                        Nguhanh = "Mộc";
                        break;
                    case "Bính":
                    case "Đinh":
                    case "Tỵ":
                    case "Ngọ":
                        Nguhanh = "Hỏa";
                        break;
                    case "Thìn":
                    case "Tuất":
                    case "Kỷ":
                    case "Mậu":
                    case "Sửu":
                    case "Mùi":
                        Nguhanh = "Thổ";
                        break;
                    case "Thân":
                    case "Canh":
                    case "Dậu":
                    case "Tân":
                        Nguhanh = "Kim";
                        break;
                    case "Nhâm":
                    case "Tý":
                    case "Quý":
                    case "Hợi":
                        Nguhanh = "Thủy";
                        break;
                }
            }
            return Nguhanh;
        }
        /// <summary>
        /// Scores one stem or branch token, Canchi, against the month branch Chithang using a
        /// twelve-entry table, and returns that score. The same value is also written into DiemMoc,
        /// DiemHoa, DiemTho, DiemKim or DiemThuy. The ten token groups are disjoint, so a
        /// recognized token runs exactly one block. An unrecognized token, including a combined
        /// string such as "Giáp Tý", returns 0 and leaves every field untouched.
        /// </summary>
        public double GetDiemvuong(string Chithang,string Canchi)
        {
            // Stays 0 when Chithang is not one of the twelve branches. That 0 is still written
            // into the group's field, either replacing its value or adding nothing.
            double Dv = 0;
            try
            {
                // The groups led by Giáp, Bính, Mậu, Canh and Nhâm assign their field with =,
                // while those led by Ất, Đinh, Kỷ, Tân and Quý add with +=. Call order therefore
                // matters. With Chithang "Dần", Giáp scores 9 and sets DiemMoc to 9, then Ất
                // scores 10 and makes DiemMoc 19. Calling Ất first and Giáp second leaves DiemMoc
                // at 9.
                if (Canchi == "Giáp" | Canchi == "Dần")
                {
                    // Every table uses the same value sequence: 6, 7, 8, 9, 10, 5.1, 4.8, 3, 3,
                    // 3.1, 4.1, 4.2. For this group the sequence runs forward through the branches
                    // starting at Hợi, so the 10 falls on Mão and Dần scores 9.
                    if (Chithang == "Hợi")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 4.2;
                    }
                    // This replaces any earlier DiemMoc with Dv, including amounts added before by
                    // the Ất group.
                    DiemMoc = Dv;
                }
                if (Canchi == "Bính" | Canchi == "Ngọ")
                {

                    // The sequence runs forward from Dần, so Ngọ scores 10 and Tý scores 4.1.
                    if (Chithang == "Dần")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 4.2;
                    }
                    DiemHoa = Dv;
                }
                if (Canchi == "Mậu" | Canchi == "Thìn" | Canchi == "Tuất")
                {
                    // Mậu, Thìn and Tuất use exactly the same values as Bính and Ngọ, running
                    // forward from Dần with the peak at Ngọ. The difference is that this group
                    // writes to DiemTho instead of DiemHoa.
                    if (Chithang == "Dần")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 4.2;
                    }
                    DiemTho = Dv;
                }
                if (Canchi == "Canh" | Canchi == "Thân")
                {
                    // The sequence runs forward from Tỵ, so Dậu scores 10 and Tý scores 3.
                    if (Chithang == "Tỵ")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 4.2;
                    }
                    DiemKim = Dv;
                }
                if (Canchi == "Nhâm" | Canchi == "Tý")
                {
                    // The sequence runs forward from Thân, so Tý scores 10 and Ngọ scores 4.1.
                    if (Chithang == "Thân")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 4.2;
                    }
                    DiemThuy = Dv;
                }
                if (Canchi == "Ất" | Canchi == "Mão")
                {
                    // From here on, the groups run the same sequence backward through the
                    // branches. For Ất it starts at Ngọ, so Dần scores 10 and Mùi scores 4.2.
                    if (Chithang == "Ngọ")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 4.2;
                    }
                    // += adds to whatever DiemMoc already holds, including totals from earlier
                    // calls. Repeated calls with Ất or Mão keep increasing it until a Giáp or Dần
                    // call resets it.
                    DiemMoc += Dv;
                }
                if (Canchi == "Đinh" | Canchi == "Tỵ")
                {
                    // The sequence runs backward from Dậu, so Tỵ scores 10 and Tuất scores 4.2.
                    if (Chithang == "Dậu")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 4.2;
                    }
                    // Adds onto DiemHoa, which a Bính or Ngọ call resets.
                    DiemHoa += Dv;
                }
                if (Canchi == "Kỷ" | Canchi == "Sửu" | Canchi == "Mùi")
                {
                    // Kỷ, Sửu and Mùi use exactly the same values as Ất and Mão, running backward
                    // from Ngọ with the peak at Dần, but this group adds to DiemTho.
                    if (Chithang == "Ngọ")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 4.2;
                    }
                    DiemTho += Dv;
                }
                if (Canchi == "Tân" | Canchi == "Dậu")
                {
                    // The sequence runs backward from Tý, so Thân scores 10 and Sửu scores 4.2.
                    if (Chithang == "Tý")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Mão")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 4.2;
                    }
                    DiemKim += Dv;
                }
                if (Canchi == "Quý" | Canchi == "Hợi")
                {
                    // The sequence runs backward from Mão, so Hợi scores 10 and Thìn scores 4.2.
                    if (Chithang == "Mão")
                    {
                        Dv = 6;
                    }
                    if (Chithang == "Dần")
                    {
                        Dv = 7;
                    }
                    if (Chithang == "Sửu")
                    {
                        Dv = 8;
                    }
                    if (Chithang == "Tý")
                    {
                        Dv = 9;
                    }
                    if (Chithang == "Hợi")
                    {
                        Dv = 10;
                    }
                    if (Chithang == "Tuất")
                    {
                        Dv = 5.1;
                    }
                    if (Chithang == "Dậu")
                    {
                        Dv = 4.8;
                    }
                    if (Chithang == "Thân")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Mùi")
                    {
                        Dv = 3;
                    }
                    if (Chithang == "Ngọ")
                    {
                        Dv = 3.1;
                    }
                    if (Chithang == "Tỵ")
                    {
                        Dv = 4.1;
                    }
                    if (Chithang == "Thìn")
                    {
                        Dv = 4.2;
                    }
                    // Adds onto DiemThuy, which a Nhâm or Tý call resets.
                    DiemThuy += Dv;
                }
            }
            catch (Exception ex)
            {

            }
            // Returns this token's own score, not the field's running total. For example, Chithang
            // "Ngọ" with Canchi "Bính" returns 10 even if DiemHoa holds more.
            return Dv;
        }
        /// <summary>
        /// Splits a stem-and-branch string on single spaces and returns the first word for "can" or
        /// the second word for "chi". For example, ("Bính Ngọ", "chi") gives "Ngọ" and ("Bính Ngọ",
        /// "can") gives "Bính". Any other selector returns "". A null string, or "chi" on a value
        /// with fewer than two words, throws inside the try and ends up returning "".
        /// GetNguhopHoacuc's "namdaivan" case then sees an empty branch.
        /// </summary>
        public string GetCanchiDaivan(string canchi, string canhaychi)
        {
            string Res = "";
            ArrayList CanchiN = new ArrayList();

            try
            {
                // Split(' ') splits only on the space character. A double space therefore makes
                // the second word empty, and "chi" returns "".
                string[] cans2 = canchi.Split(' ');
                foreach (string s in cans2)
                {
                    CanchiN.Add(s);
                }
                if(canhaychi=="can")
                {
                    // A non-null string always yields at least one word after Split, so index 0
                    // exists whenever canchi is not null.
                    Res = CanchiN[0].ToString();
                }
                if (canhaychi == "chi")
                {
                    Res = CanchiN[1].ToString();
                }
            }
            catch (Exception ex)
            {
                // Res is still "" here, because both ways this can fail throw before Res is
                // assigned.
                return Res;
            }
            return Res;
        }
    }
}
