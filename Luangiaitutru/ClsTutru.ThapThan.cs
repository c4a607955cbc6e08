/*
 * Looks up fixed relationships between Heavenly Stems and Earthly Branches, which are written as
 * chains of exact string comparisons on their Vietnamese names. Vongtruongsinh maps a stem or
 * branch and a month branch to one of twelve stage names. CanTang lists the stems held in a
 * branch, and GetThantang labels each of those stems by calling ThapThan. ThapThan runs ten yes/no
 * tests in a fixed order and keeps the last label that matched. Tests such as An, Quan and Ty also
 * write the matched stem into class fields like CanAn or CanQuan, so those fields keep whatever
 * the latest matching call left. NguhanhThapthan separately fills the Hanh* fields with the
 * element behind each relationship for a day stem, and GetTaiChi tests branches rather than stems.
 */
using System;


namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Returns the stage name for Canchi seen at month branch Chithang. Canchi may be a stem or
        /// a branch, because each group tests one stem together with the branches that share its
        /// table (Dần with Giáp, Thìn and Tuất with Mậu, and so on). Every Canchi value appears in
        /// at most one group, and each branch is tested once inside a group. So at most one
        /// assignment happens, and the order of the ifs does not change the result. The comparisons
        /// are ordinal, so a differently normalized spelling of the same accented name does not
        /// match.
        /// </summary>
        public string Vongtruongsinh(string Chithang, string Canchi)
        {
            // Stays empty when Canchi or Chithang is not one of the tested names, including null,
            // because == against null is simply false.
            string giatridtd = "";
            try
            {
                // Forward table. The stages are handed out in the order Trường sinh, Mộc dục, Quan
                // đới, Lâm quan, Đế vượng, Suy, Bệnh, Tử, Mộ, Tuyệt, Thai, Dưỡng as the month
                // branch steps forward Hợi, Tý, Sửu, Dần and on. Example: Mão is four steps past
                // Hợi, so Giáp at Mão gives the fifth stage, Đế vượng.
                if (Canchi == "Giáp" | Canchi == "Dần")
                {
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Same forward order, but starting at Dần. The forward groups start at Hợi, Dần,
                // Tỵ and Thân, three branches apart. Example: Bính at Ngọ is four steps on and
                // gives Đế vượng; Bính at Hợi is nine steps on and gives Tuyệt.
                if (Canchi == "Bính" | Canchi == "Ngọ")
                {
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Mậu and the branches Thìn and Tuất reuse Bính's table entry for entry, so Mậu at
                // Dần also gives Trường sinh. Editing one of the two groups without the other
                // makes them diverge.
                if (Canchi == "Mậu" | Canchi == "Thìn" | Canchi == "Tuất")
                {
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Forward from Tỵ. Example: Canh at Dậu is four steps on (Tỵ, Ngọ, Mùi, Thân, Dậu)
                // and gives Đế vượng; Canh at Dần is nine steps on and gives Tuyệt.
                if (Canchi == "Canh" | Canchi == "Thân")
                {
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Last forward table, starting at Thân. Example: Nhâm at Tý is four steps on and
                // gives Đế vượng; Nhâm at Thìn is eight steps on and gives Mộ.
                if (Canchi == "Nhâm" | Canchi == "Tý")
                {
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // From here the tables run backward: the same stage order is handed out while the
                // month branch steps back Ngọ, Tỵ, Thìn, Mão and on. The backward groups start at
                // Ngọ, Dậu, Tý and Mão, again three apart. Example: Ất at Dần is four steps back
                // and gives Đế vượng; Ất at Hợi is seven back and gives Tử.
                if (Canchi == "Ất" | Canchi == "Mão")
                {
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Backward from Dậu. Example: Đinh at Tỵ is four steps back and gives Đế vượng;
                // Đinh at Tý is nine steps back and gives Tuyệt.
                if (Canchi == "Đinh" | Canchi == "Tỵ")
                {
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // This group is the same backward table as the Đinh group, starting at Dậu (Kỷ
                // follows Đinh as Mậu follows Bính). Kỷ shares it with the earth branches Sửu and
                // Mùi.
                if (Canchi == "Kỷ" | Canchi == "Sửu" | Canchi == "Mùi")
                {
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Backward from Tý. Example: Tân at Thân is four steps back and gives Đế vượng;
                // Tân at Thìn is eight steps back and gives Mộ.
                if (Canchi == "Tân" | Canchi == "Dậu")
                {
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
                // Backward from Mão. Example: Quý at Hợi is four steps back and gives Đế vượng;
                // Quý at Mùi is eight steps back and gives Mộ.
                if (Canchi == "Quý" | Canchi == "Hợi")
                {
                    if (Chithang == "Mão")
                    {
                        giatridtd = "Trường sinh";
                    }
                    if (Chithang == "Dần")
                    {
                        giatridtd = "Mộc dục";
                    }
                    if (Chithang == "Sửu")
                    {
                        giatridtd = "Quan đới";
                    }
                    if (Chithang == "Tý")
                    {
                        giatridtd = "Lâm quan";
                    }
                    if (Chithang == "Hợi")
                    {
                        giatridtd = "Đế vượng";
                    }
                    if (Chithang == "Tuất")
                    {
                        giatridtd = "Suy";
                    }
                    if (Chithang == "Dậu")
                    {
                        giatridtd = "Bệnh";
                    }
                    if (Chithang == "Thân")
                    {
                        giatridtd = "Tử";
                    }
                    if (Chithang == "Mùi")
                    {
                        giatridtd = "Mộ";
                    }
                    if (Chithang == "Ngọ")
                    {
                        giatridtd = "Tuyệt";
                    }
                    if (Chithang == "Tỵ")
                    {
                        giatridtd = "Thai";
                    }
                    if (Chithang == "Thìn")
                    {
                        giatridtd = "Dưỡng";
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // The empty catch discards any exception raised inside the try, and the method returns
            // whatever was assigned so far. Callers therefore receive a string, possibly empty,
            // and never an error.
            return giatridtd;
        }
        /// <summary>
        /// Labels every stem in a comma-separated list, such as CanTang's output, with its
        /// relationship to the stem Chu. It calls ThapThan once per token and concatenates the
        /// labels, following each with ", ".
        /// </summary>
        public string GetThantang(string Chu, string Can)
        {
            string tro = "";
            try
            {
                // A null list returns the empty string without calling ThapThan.
                if (Can != null)
                {
                    // The commas are dropped and the text split on whitespace, so each token is a
                    // stem (the one before the first comma is empty).
                    string[] strarr = Can.Replace(",", "").Split();
                    // Tokens are visited in input order, so the labels line up with the stems they
                    // describe.
                    int i;
                    for (i = 0; i <= strarr.Length - 1; i++)
                    {
                    // The empty first token still calls ThapThan and yields an empty label, so the
                    // output starts with ", " and also ends with one. Example: for Chu "Giáp" and
                    // CanTang("Sửu") = ", Kỷ, Tân, Quý", Kỷ, Tân and Quý pass ChinhTai, Quan and
                    // An respectively. An exception from ThapThan ends the loop, and the labels
                    // built so far are returned. For instance, a null Chu makes An's first
                    // Contains call throw.
                    tro = tro + ThapThan(Chu, strarr[i]) + ", ";
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return tro;
        }
        /// <summary>
        /// Lists the stems held inside branch Chi, each written as ", " plus the name, in a fixed
        /// order per branch. Tý, Mão and Dậu hold one stem; Ngọ and Hợi hold two; the other seven
        /// hold three. Any other input, including null, gives the empty string.
        /// </summary>
        public string CanTang(string Chi)
        {
            // Every entry is prepended with ", ", so a non-empty result always begins with a
            // separator, e.g. ", Giáp, Bính, Mậu" for Dần. GetThantang strips the commas and
            // splits on whitespace, so that leading separator becomes an empty first token there.
            string giatri="";
            
            
            if ((Chi == "Tý"))
            {
                
                giatri = giatri + ", Quý";
            }
            if ((Chi == "Sửu"))
            {
                
                giatri = giatri + ", Kỷ, Tân, Quý";
            }
            if ((Chi == "Dần"))
            {
                
                giatri = giatri + ", Giáp, Bính, Mậu";
            }
            if ((Chi == "Mão"))
            {
                
                giatri = giatri + ", Ất";
            }
            if ((Chi == "Thìn"))
            {
                
                giatri = giatri + ", Mậu, Quý, Ất";
            }
            if ((Chi == "Tỵ"))
            {
                
                giatri = giatri + ", Canh, Bính, Mậu";
            }
            if ((Chi == "Ngọ"))
            {
                
                giatri = giatri + ", Đinh, Kỷ";
            }
            if ((Chi == "Mùi"))
            {
                
                giatri = giatri + ", Kỷ, Ất, Đinh";
            }
            if ((Chi == "Thân"))
            {
                
                giatri = giatri + ", Canh, Nhâm, Mậu";
            }
            if ((Chi == "Dậu"))
            {
                
                giatri = giatri + ", Tân";
            }
            if ((Chi == "Tuất"))
            {
                
                giatri = giatri + ", Mậu, Đinh, Tân";
            }
            if ((Chi == "Hợi"))
            {
                
                giatri = giatri + ", Giáp, Nhâm";
            }
            // Chi can equal only one of the tested names, so at most one list is appended to the
            // empty start.
            return giatri;
        }
        /// <summary>
        /// Names how stem Khach relates to day stem Chu: it runs the ten tests in a fixed order and
        /// keeps the label of the last one that returns true. An empty string means none matched.
        /// The tests also update their Can* fields on a match, so each call changes class state as
        /// well as returning a label.
        /// </summary>
        public string ThapThan(string Chu, string Khach)
        {
            string gtn;

            // Every test runs and later ones overwrite gtn, so the order below acts as a priority,
            // lowest first. The order matters only when Khach holds several stems: An, Kieu and
            // ThuongQuan use Contains on the whole string, while the others split it on
            // whitespace. Example: Chu "Giáp" with Khach "Quý Bính" passes An, which sets "Ấn",
            // and then ThucThan, which replaces it with "Thực".
            gtn = "";
            // An
            if (An(Chu, Khach))
            {
                gtn = "Ấn";
            }
            // Kieu
            if (Kieu(Chu, Khach))
            {
                gtn = "Kiêu";
            }
            // ThuongQuan
            if (ThuongQuan(Chu, Khach))
            {
                gtn = "Thương";
            }
            // ThucThan
            if (ThucThan(Chu, Khach))
            {
                // From this test on, Chu is matched exactly by a switch. A Chu carrying extra text
                // can still pass the first three Contains-based tests, but none of the later ones.
                gtn = "Thực";
            }
            // Quan
            if (Quan(Chu, Khach))
            {
                gtn = "Quan";
            }
            // Sat
            if (Sat(Chu, Khach))
            {
                gtn = "Sát";
            }
            // Chinh Tai
            if (ChinhTai(Chu, Khach))
            {
                gtn = "Tài";
            }
            // ThienTai
            if (ThienTai(Chu, Khach))
            {
                // Both the ChinhTai and ThienTai labels use the Tài name; this one is written
                // "T.Tài" so the two stay distinct in GetThantang's output.
                gtn = "T.Tài";
            }
            // Ty
            if (Ty(Chu, Khach))
            {
                gtn = "Tỷ";
            }

            // Kiep
            if (Kiep(Chu, Khach))
            {
                // Kiep runs last, so whenever it passes, its label is the one returned.
                gtn = "Kiếp";
            }
            // Empty when nothing matched. An empty Khach is one such case: Contains on "" fails
            // for every stem name, and the split-based tests see a single empty token.
            return gtn;
        }

        /// <summary>
        /// Fills the element fields for day stem CanChu, giving both stems of each pair the same
        /// values. With the cases read in order Mộc, Hỏa, Thổ, Kim, Thủy, the fields take these
        /// elements relative to the chart's own, wrapping round: An and Kieu one before; ThuongQuan
        /// and ThucQuan one after; ChinhTai and ThienTai two after; Quan and Sat two before; Ty and
        /// Kiep the same. Example: Kim gives An Thổ, ThuongQuan Thủy, Tài Mộc and Quan Hỏa. An
        /// unknown CanChu, including null, matches no case and leaves every field unchanged.
        /// </summary>
        public void NguhanhThapthan(string CanChu)
        {
            switch (CanChu)
            {
                case "Giáp":
                case "Ất":
                    HanhMenhchu = "Mộc";
                    HanhAn = "Thủy";
                    HanhKieu = "Thủy";
                    HanhThuongQuan = "Hỏa";
                    HanhThucQuan = "Hỏa";
                    HanhQuan = "Kim";
                    HanhSat = "Kim";
                    HanhChinhTai = "Thổ";
                    HanhThienTai = "Thổ";
                    HanhTy = "Mộc";
                    HanhKiep = "Mộc";
                    break;
                case "Bính":
                case "Đinh":
                    HanhMenhchu = "Hỏa";
                    HanhAn = "Mộc";
                    HanhKieu = "Mộc";
                    HanhThuongQuan = "Thổ";
                    HanhThucQuan = "Thổ";
                    HanhQuan = "Thủy";
                    HanhSat = "Thủy";
                    HanhChinhTai = "Kim";
                    HanhThienTai = "Kim";
                    HanhTy = "Hỏa";
                    HanhKiep = "Hỏa";
                    break;
                case "Kỷ":
                case "Mậu":
                    HanhMenhchu = "Thổ";
                    HanhAn = "Hỏa";
                    HanhKieu = "Hỏa";
                    HanhThuongQuan = "Kim";
                    HanhThucQuan = "Kim";
                    HanhQuan = "Mộc";
                    HanhSat = "Mộc";
                    HanhChinhTai = "Thủy";
                    HanhThienTai = "Thủy";
                    HanhTy = "Thổ";
                    HanhKiep = "Thổ";
                    break;
                case "Canh":
                case "Tân":
                    HanhMenhchu = "Kim";
                    HanhAn = "Thổ";
                    HanhKieu = "Thổ";
                    HanhThuongQuan = "Thủy";
                    HanhThucQuan = "Thủy";
                    HanhQuan = "Hỏa";
                    HanhSat = "Hỏa";
                    HanhChinhTai = "Mộc";
                    HanhThienTai = "Mộc";
                    HanhTy = "Kim";
                    HanhKiep = "Kim";
                    break;
                case "Nhâm":
                case "Quý":
                    HanhMenhchu = "Thủy";
                    HanhAn = "Kim";
                    HanhKieu = "Kim";
                    HanhThuongQuan = "Mộc";
                    HanhThucQuan = "Mộc";
                    HanhQuan = "Thổ";
                    HanhSat = "Thổ";
                    HanhChinhTai = "Hỏa";
                    HanhThienTai = "Hỏa";
                    HanhTy = "Thủy";
                    HanhKiep = "Thủy";
                    break;
            }
        }
        /// <summary>
        /// True when Chu contains one of the ten listed stems and CanKhach contains its paired
        /// stem. That paired stem always belongs to the element NguhanhThapthan stores in HanhAn
        /// for Chu; for example, Giáp pairs with Quý, a Thủy stem. Reading the stems as the halves
        /// Giáp, Bính, Mậu, Canh, Nhâm and Ất, Đinh, Kỷ, Tân, Quý, An always pairs across halves.
        /// </summary>
        public bool An(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // Contains, not equality, is used here, so CanKhach may hold several stems and still
            // match. Every if runs, so a string that matches several pairs leaves the last pair's
            // stem in CanAn. Example: Chu "Giáp" with CanKhach "Quý Bính" returns true and sets
            // CanAn to "Quý". A null Chu throws at the first Contains; a null CanKhach throws only
            // once a Chu test passes, because && skips the right side otherwise.
            if (Chu.Contains("Giáp") && CanKhach.Contains("Quý") == true)
            {
                gRes = true;
                CanAn = "Quý";
            }
            if (Chu.Contains("Bính") && CanKhach.Contains("Ất") == true)
            {
                gRes = true;
                CanAn = "Ất";
            }
            if (Chu.Contains("Mậu") && CanKhach.Contains("Đinh") == true)
            {
                gRes = true;
                CanAn = "Đinh";
            }
            if (Chu.Contains("Canh") && CanKhach.Contains("Kỷ") == true)
            {
                gRes = true;
                CanAn = "Kỷ";
            }
            if (Chu.Contains("Nhâm") && CanKhach.Contains("Tân") == true)
            {
                gRes = true;
                CanAn = "Tân";
            }
            if (Chu.Contains("Ất") && CanKhach.Contains("Nhâm") == true)
            {
                gRes = true;
                CanAn = "Nhâm";
            }
            if (Chu.Contains("Đinh") && CanKhach.Contains("Giáp") == true)
            {
                gRes = true;
                CanAn = "Giáp";
            }
            if (Chu.Contains("Kỷ") && CanKhach.Contains("Bính") == true)
            {
                gRes = true;
                CanAn = "Bính";
            }
            if (Chu.Contains("Tân") && CanKhach.Contains("Mậu") == true)
            {
                gRes = true;
                CanAn = "Mậu";
            }
            if (Chu.Contains("Quý") && CanKhach.Contains("Canh") == true)
            {
                gRes = true;
                CanAn = "Canh";
            }

            // CanAn is written only on a match; a false result leaves the value from an earlier
            // call.
            return gRes;
        }
        /// <summary>
        /// Same Contains-based shape as An, but it takes the other stem of that element. The pairs
        /// stay within a half: Giáp, Bính, Mậu, Canh and Nhâm pair among themselves, as do Ất,
        /// Đinh, Kỷ, Tân and Quý. Example: Giáp pairs with Nhâm here and with Quý in An. A match
        /// stores the stem in CanAn.
        /// </summary>
        public bool Kieu(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            if (Chu.Contains("Giáp") && CanKhach.Contains("Nhâm") == true)
            {
                gRes = true;
                CanAn = "Nhâm";
            }
            if (Chu.Contains("Bính") && CanKhach.Contains("Giáp") == true)
            {
                gRes = true;
                CanAn = "Giáp";
            }
            if (Chu.Contains("Mậu") && CanKhach.Contains("Bính") == true)
            {
                gRes = true;
                CanAn = "Bính";
            }
            if (Chu.Contains("Canh") && CanKhach.Contains("Mậu") == true)
            {
                gRes = true;
                CanAn = "Mậu";
            }
            if (Chu.Contains("Nhâm") && CanKhach.Contains("Canh") == true)
            {
                gRes = true;
                CanAn = "Canh";
            }
            if (Chu.Contains("Ất") && CanKhach.Contains("Quý") == true)
            {
                gRes = true;
                CanAn = "Quý";
            }
            if (Chu.Contains("Đinh") && CanKhach.Contains("Ất") == true)
            {
                gRes = true;
                CanAn = "Ất";
            }
            if (Chu.Contains("Kỷ") && CanKhach.Contains("Đinh") == true)
            {
                gRes = true;
                CanAn = "Đinh";
            }
            if (Chu.Contains("Tân") && CanKhach.Contains("Kỷ") == true)
            {
                gRes = true;
                CanAn = "Kỷ";
            }
            if (Chu.Contains("Quý") && CanKhach.Contains("Tân") == true)
            {
                gRes = true;
                CanAn = "Tân";
            }
            return gRes;
        }
        /// <summary>
        /// Contains-based like An. The paired stem is of Chu's HanhThuongQuan element and from the
        /// other half of the stem list: Giáp pairs with Đinh, while ThucThan takes the same-half
        /// stem Bính. A match stores the stem in CanAn, and a miss leaves that field unchanged.
        /// </summary>
        public bool ThuongQuan(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            if (Chu.Contains("Giáp") && CanKhach.Contains("Đinh") == true)
            {
                gRes = true;
                CanAn = "Đinh";
            }
            if (Chu.Contains("Bính") && CanKhach.Contains("Kỷ") == true)
            {
                gRes = true;
                CanAn = "Kỷ";
            }
            if (Chu.Contains("Mậu") && CanKhach.Contains("Tân") == true)
            {
                gRes = true;
                CanAn = "Tân";
            }
            if (Chu.Contains("Canh") && CanKhach.Contains("Quý") == true)
            {
                gRes = true;
                CanAn = "Quý";
            }
            if (Chu.Contains("Nhâm") && CanKhach.Contains("Ất") == true)
            {
                gRes = true;
                CanAn = "Ất";
            }
            if (Chu.Contains("Ất") && CanKhach.Contains("Bính") == true)
            {
                gRes = true;
                CanAn = "Bính";
            }
            if (Chu.Contains("Đinh") && CanKhach.Contains("Mậu") == true)
            {
                gRes = true;
                CanAn = "Mậu";
            }
            if (Chu.Contains("Kỷ") && CanKhach.Contains("Canh") == true)
            {
                gRes = true;
                CanAn = "Canh";
            }
            if (Chu.Contains("Tân") && CanKhach.Contains("Nhâm") == true)
            {
                gRes = true;
                CanAn = "Nhâm";
            }
            if (Chu.Contains("Quý") && CanKhach.Contains("Giáp") == true)
            {
                gRes = true;
                CanAn = "Giáp";
            }
            return gRes;
        }

        /// <summary>
        /// True when any whitespace-separated token of CanKhach equals the same-half stem of Chu's
        /// HanhThucQuan element, e.g. Bính for Giáp or Giáp for Nhâm. Unlike An, matching is exact
        /// for each token, and Chu must equal one of the ten stems exactly. Any other Chu falls
        /// through the switch and returns false.
        /// </summary>
        public bool ThucThan(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // Split() with no arguments splits on whitespace and keeps empty entries. So "" gives
            // one empty token, and two spaces in a row add an empty token between them; empty
            // tokens never equal a stem. A null CanKhach throws here, before any test runs.
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                // The switch on Chu sits inside the loop and is re-entered for every token. The
                // loop does not stop at a match; a repeated stem just rewrites CanThuc with the
                // same value.
                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanThuc = "Bính";
                        }
                        break;
                    case "Bính":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanThuc = "Mậu";
                        }
                        break;
                    case "Mậu":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanThuc = "Canh";
                        }
                        break;
                    case "Canh":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanThuc = "Nhâm";
                        }
                        break;
                    case "Nhâm":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanThuc = "Giáp";
                        }
                        break;
                    case "Ất":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanThuc = "Đinh";
                        }
                        break;
                    case "Đinh":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanThuc = "Kỷ";
                        }
                        break;
                    case "Kỷ":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanThuc = "Tân";
                        }
                        break;
                    case "Tân":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanThuc = "Quý";
                        }
                        break;
                    case "Quý":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanThuc = "Ất";
                        }
                        break;
                }

            }
            // CanThuc changes only when this returns true.
            return gRes;
        }
        /// <summary>
        /// Token-exact like ThucThan. The paired stem is of Chu's HanhQuan element and from the
        /// other half of the stem list, e.g. Giáp with Tân and Bính with Quý. Sat takes the
        /// same-half stem of that element, so for one Chu the two never match the same token.
        /// </summary>
        public bool Quan(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // Same whitespace split as ThucThan, with the same results for empty input and the
            // same throw for null input.
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanQuan = "Tân";
                        }
                        break;

                    case "Bính":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanQuan = "Quý";
                        }
                        break;

                    case "Mậu":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanQuan = "Ất";
                        }
                        break;

                    case "Canh":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanQuan = "Đinh";
                        }
                        break;

                    case "Nhâm":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanQuan = "Kỷ";
                        }
                        break;

                    case "Ất":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanQuan = "Canh";
                        }
                        break;

                    case "Đinh":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanQuan = "Nhâm";
                        }
                        break;

                    case "Kỷ":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanQuan = "Giáp";
                        }
                        break;

                    case "Tân":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanQuan = "Bính";
                        }
                        break;

                    case "Quý":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanQuan = "Mậu";
                        }
                        break;
                }
            }
            return gRes;
        }
        /// <summary>
        /// Token-exact. Sat takes the same-half partner of Quan's stem: Giáp pairs with Canh here,
        /// where Quan takes Tân, and Ất pairs with Tân. A match writes only CanSat, which keeps its
        /// old value on a miss.
        /// </summary>
        public bool Sat(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanSat = "Canh";
                        }
                        break;

                    case "Bính":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanSat = "Nhâm";
                        }
                        break;

                    case "Mậu":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanSat = "Giáp";
                        }
                        break;

                    case "Canh":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanSat = "Bính";
                        }
                        break;

                    case "Nhâm":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanSat = "Mậu";
                        }
                        break;

                    case "Ất":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanSat = "Tân";
                        }
                        break;

                    case "Đinh":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanSat = "Quý";
                        }
                        break;

                    case "Kỷ":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanSat = "Ất";
                        }
                        break;

                    case "Tân":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanSat = "Đinh";
                        }
                        break;

                    case "Quý":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanSat = "Kỷ";
                        }
                        break;
                }
            }
            return gRes;
        }

        /// <summary>
        /// Token-exact. Pairs Chu with the other-half stem of its HanhChinhTai element, e.g. Giáp
        /// with Kỷ, a Thổ stem. The same-half stem of that element, Mậu for Giáp, belongs to
        /// ThienTai. A match sets CanTai.
        /// </summary>
        public bool ChinhTai(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // An empty CanKhach gives a single empty token and therefore false; a null CanKhach
            // throws here.
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {

                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanTai = "Kỷ";
                        }
                        break;

                    case "Bính":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanTai = "Tân";
                        }
                        break;

                    case "Mậu":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanTai = "Quý";
                        }
                        break;

                    case "Canh":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanTai = "Ất";
                        }
                        break;

                    case "Nhâm":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanTai = "Đinh";
                        }
                        break;

                    case "Ất":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanTai = "Mậu";
                        }
                        break;

                    case "Đinh":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanTai = "Canh";
                        }
                        break;

                    case "Kỷ":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanTai = "Nhâm";
                        }
                        break;

                    case "Tân":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanTai = "Giáp";
                        }
                        break;

                    case "Quý":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanTai = "Bính";
                        }
                        break;
                }
            }
            return gRes;
        }
        // chinhtaichi 
        public bool GetTaiChi(string Chu, string Diachi)
        {
            // Branch counterpart of ChinhTai and ThienTai. It is true when any whitespace token of
            // Diachi is a branch that Vongtruongsinh files under a stem of Chu's Tài element. Giáp
            // or Ất (Tài Thổ) take Thìn and Tuất, grouped there with Mậu, and Sửu and Mùi, grouped
            // with Kỷ. Bính or Đinh take Thân and Dậu; Mậu or Kỷ take Tý and Hợi; Canh or Tân take
            // Dần and Mão; Nhâm or Quý take Tỵ and Ngọ. It writes no field.
            bool gRes;
            gRes = false;
            // A null Diachi throws here. Any other Diachi is split on whitespace, as in the stem
            // tests.
            string[] strarr = Diachi.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                switch (Chu)
                {
                    // This case lists four branches while the other cases list two, so Giáp and Ất
                    // can match on more branches. Example: Chu "Ất" with Diachi "Tý Mùi" is true
                    // through Mùi.
                    case "Giáp":
                    case "Ất":
                        if (strarr[i] == "Thìn")
                        {
                            gRes = true;
                        }
                        if (strarr[i] == "Tuất")
                        {
                            gRes = true;
                        }
                        if (strarr[i] == "Sửu")
                        {
                            gRes = true;
                        }
                        if (strarr[i] == "Mùi")
                        {
                            gRes = true;
                        }
                        break;

                    case "Bính":
                    case "Đinh":
                        if (strarr[i] == "Thân" | strarr[i] == "Dậu")
                        {
                            gRes = true;
                        }
                        break;

                    case "Kỷ":
                    case "Mậu":
                        if (strarr[i] == "Tý" | strarr[i] == "Hợi")
                        {
                            gRes = true;
                        }
                        break;

                    case "Canh":
                    case "Tân":
                        if (strarr[i] == "Mão" | strarr[i] == "Dần")
                        {
                            gRes = true;
                        }
                        break;
                    case "Nhâm":
                    case "Quý":
                        if (strarr[i] == "Tỵ" | strarr[i] == "Ngọ")
                        {
                            gRes = true;
                        }
                        break;
                }
            }
            // Stays false for an unknown Chu, or when no token matches, which includes an empty
            // Diachi.
            return gRes;
        }

        /// <summary>
        /// Token-exact. Takes the same-half stem of Chu's HanhThienTai element, e.g. Giáp with Mậu
        /// and Ất with Kỷ, and writes CanThienTai on a match. ThapThan runs it after ChinhTai. For
        /// a single exact stem the two cannot both pass, since they require different stems for the
        /// same Chu.
        /// </summary>
        public bool ThienTai(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // Same split rules as the other token-based tests: an empty input gives one empty
            // token, and a null input throws.
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanThienTai = "Mậu";
                        }
                        break;

                    case "Bính":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanThienTai = "Canh";
                        }
                        break;

                    case "Mậu":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanThienTai = "Nhâm";
                        }
                        break;

                    case "Canh":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanThienTai = "Giáp";
                        }
                        break;

                    case "Nhâm":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanThienTai = "Bính";
                        }
                        break;

                    case "Ất":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanThienTai = "Kỷ";
                        }
                        break;

                    case "Đinh":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanThienTai = "Tân";
                        }
                        break;

                    case "Kỷ":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanThienTai = "Quý";
                        }
                        break;

                    case "Tân":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanThienTai = "Ất";
                        }
                        break;

                    case "Quý":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanThienTai = "Đinh";
                        }
                        break;
                }
            }
            return gRes;
        }


        /// <summary>
        /// True when any token of CanKhach equals Chu itself; a match writes CanTy. Only the ten
        /// listed stems are accepted as Chu, so a branch name such as Dần returns false even when
        /// CanKhach contains it.
        /// </summary>
        public bool Ty(string Chu, string CanKhach)
        {
            bool gRes;
            gRes = false;
            // The tokens are compared one by one, so "Giáp Giáp" matches just as "Giáp" does, and
            // CanTy ends up the same.
            string[] strarr = CanKhach.Split();
            int i;
            for (i = 0; i <= strarr.Length - 1; i++)
            {
                switch (Chu)
                {
                    case "Giáp":
                        if (strarr[i] == "Giáp")
                        {
                            gRes = true;
                            CanTy = "Giáp";
                        }
                        break;

                    case "Bính":
                        if (strarr[i] == "Bính")
                        {
                            gRes = true;
                            CanTy = "Bính";
                        }
                        break;

                    case "Mậu":
                        if (strarr[i] == "Mậu")
                        {
                            gRes = true;
                            CanTy = "Mậu";
                        }
                        break;

                    case "Canh":
                        if (strarr[i] == "Canh")
                        {
                            gRes = true;
                            CanTy = "Canh";
                        }
                        break;

                    case "Nhâm":
                        if (strarr[i] == "Nhâm")
                        {
                            gRes = true;
                            CanTy = "Nhâm";
                        }
                        break;

                    case "Ất":
                        if (strarr[i] == "Ất")
                        {
                            gRes = true;
                            CanTy = "Ất";
                        }
                        break;

                    case "Đinh":
                        if (strarr[i] == "Đinh")
                        {
                            gRes = true;
                            CanTy = "Đinh";
                        }
                        break;

                    case "Kỷ":
                        if (strarr[i] == "Kỷ")
                        {
                            gRes = true;
                            CanTy = "Kỷ";
                        }
                        break;

                    case "Tân":
                        if (strarr[i] == "Tân")
                        {
                            gRes = true;
                            CanTy = "Tân";
                        }
                        break;

                    case "Quý":
                        if (strarr[i] == "Quý")
                        {
                            gRes = true;
                            CanTy = "Quý";
                        }
                        break;
                }
            }
            // In ThapThan this is the ninth test; only Kiep runs after it and can still replace
            // the "Tỷ" label.
            return gRes;
        }
    }
}
