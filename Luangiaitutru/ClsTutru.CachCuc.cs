/*
 * Chooses a pattern name for the chart held in the class's stem and branch members, returns it,
 * and rewrites Luancachcuc with an HTML sentence that explains the choice. Three stages share the
 * local kqua. First, a fixed table keyed on CanNgay and ChiThang tests, in a set order, which
 * stems appear in the four-stem string Bazi. Then, only while kqua is empty, come stem-pair checks
 * using GetNguhanh and word-counting rules. Last, again only while kqua is empty, come checks
 * using NhatchuVuongSuy, GetDiemvuong, GetTaiChi, Quan, Sat, Kieu and similar calls. Some branches
 * write the sentence without setting the name, so a later stage may overwrite it. Any exception is
 * caught, and kqua is returned as it stood.
 */
using System;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Returns the pattern name, or an empty string when no rule matches. As a side effect it
        /// rewrites the member Luancachcuc with a sentence marked up with bold HTML tags. The rules
        /// read the members CanNgay, ChiThang and the other stem and branch members. The Chithang
        /// argument only fills the month slot of the sentence, so an argument that differs from the
        /// ChiThang member gives a sentence naming a month the rules did not use. Callers comparing
        /// the result need the exact strings, including the plain space in forms such as Khúc-Trực
        /// Cách.
        /// </summary>
        public string GetCachCuc(string Chithang, string Canngay)
        {
            // One loop counter shared by every counting loop in the second stage. Each loop sets
            // it back to zero on entry, so no loop depends on the value an earlier loop left
            // behind.
            var i = 0;
             // Stays empty until some rule names a pattern. Each later stage compares kqua with
             // the empty string to decide whether to run, so a new rule must set a non-empty name
             // or later stages will still fire on the same chart.
             string kqua = "";
            // Cleared on every call so that a sentence from an earlier chart cannot survive when
            // nothing matches this time. Several paths below write this member while leaving kqua
            // empty.
            Luancachcuc = "";
            // Joins the four stems with single spaces in year, month, day, hour order. A null
            // member adds nothing to a string concatenation, so Bazi is never null. It always
            // holds the day stem itself. Bazi.Contains is an ordinal substring search, so the
            // members must use the same Unicode composition as the literals here. Example: Giáp,
            // Bính, Mậu, Quý give "Giáp Bính Mậu Quý"; Contains of Mậu is true and Contains of
            // Canh false.
            var Bazi = CanNam + " " + CanThang + " " + CanNgay + " " + CanGio;
            // Any exception thrown in the three stages, for instance by a helper or by
            // Convert.ToInt32 in the last stage, lands in the empty catch. The method then returns
            // kqua as it was at that moment, and Luancachcuc may already have been rewritten.
            try
            {
                              
                // First stage: a fixed table of ten day-stem sections, each with cases for the
                // twelve month branches. Inside a case the stems are tested with Bazi.Contains in
                // the written order, and the first stem found decides the name. Reordering the
                // tests therefore changes results for charts that show several of those stems. A
                // leaf reached because a stem shows adds a clause naming that stem to the
                // sentence. The final fallback leaf of each case does not, so the name alone
                // cannot tell the two apart.
                switch (CanNgay)
                {
                    // Each of the twelve branch cases below writes kqua and Luancachcuc, whatever
                    // path it takes through its stem tests.
                    case "Giáp":
                        // Switches on the ChiThang member, not on the Chithang argument. The same
                        // holds for the inner switch of every section.
                        switch (ChiThang)
                        {
                            // The month branch alone decides here. No stem is tested, so the
                            // result is Kiến-Lộc-Cách whatever else the chart shows, and the
                            // sentence carries no clause naming a stem.
                            case "Dần":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Mậu is tested before Đinh, so a chart showing both is read as
                            // Chánh-Tài-Cách.
                            case "Mão":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        // Reached when Bazi shows neither Mậu nor Đinh. The name
                                        // equals the one on the Mậu path; only the sentence
                                        // differs, since it names no stem.
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Mậu, then Quý. Example: CanNam Quý and CanGio Mậu give
                            // Phiến-Tài-Cách naming Mậu, because the Quý test is never reached.
                            // Only a chart with Quý and no Mậu gives Chánh-Ấn-Cách. With neither
                            // stem the result is Phiến-Tài-Cách again, without a named stem.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests three stems in order: Bính, Canh, Mậu. A chart showing both
                            // Canh and Mậu but no Bính gives Thất-Sát-Cách, since Canh comes
                            // first. The Mậu leaf and the fallback both return Phiến-Tài-Cách and
                            // differ only in whether the sentence names Mậu.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Đinh is tested before Kỷ, so a chart showing both gives
                            // Thương-Quan-Cách. Kỷ alone gives Chánh-Tài-Cách, and neither stem
                            // falls back to Thương-Quan-Cách.
                            case "Ngọ":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Kỷ"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests the same two stems as the Ngọ case, in reverse order: Kỷ
                            // first, then Đinh. A chart with both therefore gives Chánh-Tài-Cách
                            // here but Thương-Quan-Cách for Ngọ. The fallback is Chánh-Tài-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, then Mậu. Canh wins when both appear and gives
                            // Thất-Sát-Cách. The Mậu leaf and the fallback both give
                            // Phiến-Tài-Cách and differ only in the sentence.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests three stems: Mậu, Tân, Đinh. Example: a chart with Tân and
                            // Đinh but no Mậu gives Chánh-Quan-Cách, because Tân is reached before
                            // Đinh. The Đinh leaf and the fallback both give Thương-Quan-Cách.
                            case "Dậu":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Đinh"))
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Same order and results as the Dậu case: Mậu gives Phiến-Tài-Cách,
                            // then Tân gives Chánh-Quan-Cách, and Đinh or no match gives
                            // Thương-Quan-Cách. The two cases are separate copies, so an edit to
                            // one is not carried to the other.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Đinh"))
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed result, no stem tested. Hợi gives Phiến-Ấn-Cách, and Tý just
                            // below gives Chánh-Ấn-Cách.
                            case "Hợi":
                                kqua = "Phiến-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                break;
                            case "Tý":
                                kqua = "Chánh-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                break;
                            // Tests Kỷ, Quý, Tân in order. Example: CanThang Quý and CanGio Tân
                            // with no Kỷ give Chánh-Ấn-Cách naming Quý, since Quý is tested before
                            // Tân. Without any of the three stems the name is Chánh-Tài-Cách, the
                            // same as the Kỷ leaf.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                        }

                        // Leaves the Giáp section. When ChiThang matches none of the twelve
                        // labels, no case ran, and kqua is still empty when the second stage
                        // checks it.
                        break;
                    // Same layout as the Giáp section, except that Ngọ and Mùi share one case
                    // body. For the same stems, those two months always get the same name.
                    case "Ất":
                        switch (ChiThang)
                        {
                            // Tests Mậu, then Bính. Both present gives Chánh-Tài-Cách, Bính alone
                            // gives Thương-Quan-Cách, and neither gives Chánh-Tài-Cách without a
                            // named stem.
                            case "Dần":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách for this month; no stem is tested.
                            case "Mão":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Mậu is tested before Quý. Mậu, or neither stem, gives
                            // Chánh-Tài-Cách; only Quý without Mậu gives Phiến-Ấn-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Bính, Canh, Mậu in that order. Unlike the Giáp Tỵ case, the
                            // fallback here differs from the Mậu result. A chart showing only Mậu
                            // gives Chánh-Tài-Cách, while one showing none of the three gives
                            // Thương-Quan-Cách, the same name as the Bính leaf.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // The empty Ngọ label falls through into the Mùi body. The sentence
                            // still names the month, taken from the Chithang argument. Đinh gives
                            // Thực-Thần-Cách; otherwise Kỷ gives Phiến-Tài-Cách; otherwise the
                            // result is Thực-Thần-Cách again.
                            case "Ngọ":
                            case "Mùi":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Kỷ"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, Nhâm, Mậu. Example: Nhâm and Mậu without Canh give
                            // Chánh-Ấn-Cách, because Nhâm is reached first. With none of the three
                            // the result is Chánh-Quan-Cách, the same name as the Canh leaf.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Nhâm"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Thất-Sát-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Thất-Sát-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                break;

                            // Tests Mậu, Đinh, Tân, and Mậu outranks both others: Mậu with Tân
                            // gives Chánh-Tài-Cách. Đinh without Mậu gives Thực-Thần-Cách, Tân
                            // alone gives Thất-Sát-Cách, and none gives Chánh-Tài-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed results: Hợi gives Chánh-Ấn-Cách and Tý gives Phiến-Ấn-Cách,
                            // the reverse of the pair in the Giáp section.
                            case "Hợi":
                                kqua = "Chánh-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                break;
                            case "Tý":
                                kqua = "Phiến-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                break;
                            // Tests Kỷ, Quý, Tân. Example: Quý and Tân with no Kỷ give
                            // Phiến-Ấn-Cách. Tân alone gives Thất-Sát-Cách, and none gives
                            // Phiến-Tài-Cách, the name of the Kỷ leaf.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Ngọ is the only case with a single stem test. Mão, Dậu and
                    // Tý are fixed, and every other case tests two or three stems.
                    case "Bính":
                        switch (ChiThang)
                        {
                            // Tests Giáp, then Mậu. Giáp gives Phiến-Ấn-Cách whether or not Mậu
                            // shows; Mậu alone gives Thực-Thần-Cách; neither gives Phiến-Ấn-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Chánh-Ấn-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Chánh-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                break;
                            // Tests Quý, Mậu, Ất. Example: Mậu and Ất without Quý give
                            // Thực-Thần-Cách, since Mậu is tested before Ất. Ất alone gives
                            // Chánh-Ấn-Cách, and none gives Chánh-Quan-Cách, the same as the Quý
                            // leaf.
                            case "Thìn":
                                if (Bazi.Contains("Quý"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Chánh-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Canh, then Mậu, then Bính. Example: Mậu without Canh gives
                            // Thực-Thần-Cách naming Mậu. Canh together with Mậu gives
                            // Phiến-Tài-Cách naming Canh.
                            case "Tỵ":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Bính"))
                                        {
                                            kqua = "Kiến-Lộc-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // A single test: Đinh present gives Dương-Nhận-Cách, otherwise
                            // Thương-Quan-Cách. No other stem in the chart changes the result.
                            case "Ngọ":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Dương-Nhận-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Dương-Nhận-Cách</b>. ";
                                }
                                else
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                }

                                break;
                            // Tests Kỷ, then Ất. Kỷ, or neither stem, gives Thương-Quan-Cách; Ất
                            // without Kỷ gives Chánh-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Ất"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, Mậu, Nhâm. Example: Nhâm with Mậu and no Canh gives
                            // Thực-Thần-Cách. Nhâm alone gives Thất-Sát-Cách, and none gives
                            // Phiến-Tài-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Nhâm"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Chánh-Tài-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Chánh-Tài-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                break;
                            // Tests Tân, then Mậu. Tân, or neither stem, gives Chánh-Tài-Cách; Mậu
                            // without Tân gives Thực-Thần-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Tân"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives Thất-Sát-Cách;
                            // Giáp without Nhâm gives Phiến-Ấn-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Chánh-Quan-Cách; no stem is tested.
                            case "Tý":
                                kqua = "Chánh-Quan-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                break;
                            // Tests Kỷ, Quý, Tân. Example: Quý and Tân without Kỷ give
                            // Chánh-Quan-Cách. Tân alone gives Chánh-Tài-Cách, and none gives
                            // Thương-Quan-Cách, as the Kỷ leaf does.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Ngọ, Dậu and Tý are fixed, and every other month tests
                    // two or three stems.
                    case "Đinh":
                        switch (ChiThang)
                        {
                            // Tests Giáp, then Mậu. Giáp, or neither stem, gives Chánh-Ấn-Cách;
                            // Mậu without Giáp gives Thương-Quan-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Phiến-Ấn-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Phiến-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                break;
                            // Tests Mậu, Ất, Quý. Example: Ất with Quý and no Mậu gives
                            // Phiến-Ấn-Cách. Quý alone gives Thất-Sát-Cách, and none gives
                            // Thương-Quan-Cách, the same name as the Mậu leaf.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Ất"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Quý"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Canh, then Mậu. Canh, or neither stem, gives Chánh-Tài-Cách;
                            // Mậu without Canh gives Thương-Quan-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách; no stem is tested.
                            case "Ngọ":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Tests Kỷ, then Ất. Kỷ, or neither stem, gives Thực-Thần-Cách; Ất
                            // without Kỷ gives Phiến-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Ất"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, Mậu, Nhâm. Example: Mậu with Nhâm and no Canh gives
                            // Thương-Quan-Cách. Nhâm alone gives Chánh-Quan-Cách, and none gives
                            // Chánh-Tài-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Nhâm"))
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Phiến-Tài-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Phiến-Tài-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                break;
                            // Tests Mậu, then Tân. Mậu, or neither stem, gives Thương-Quan-Cách;
                            // Tân without Mậu gives Phiến-Tài-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives Chánh-Quan-Cách;
                            // Giáp without Nhâm gives Chánh-Ấn-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thất-Sát-Cách; no stem is tested.
                            case "Tý":
                                kqua = "Thất-Sát-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                break;
                            // Tests Kỷ, Quý, Tân. Example: Quý and Tân without Kỷ give
                            // Thất-Sát-Cách. Tân alone gives Phiến-Tài-Cách, and none gives
                            // Thực-Thần-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thực-Thần-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Ngọ, Dậu and Tý are fixed. Sửu tests only two stems,
                    // where the sections above test three.
                    case "Mậu":
                        switch (ChiThang)
                        {
                            // Tests Giáp, then Bính. Giáp, or neither stem, gives Thất-Sát-Cách;
                            // Bính without Giáp gives Phiến-Ấn-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Chánh-Quan-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Chánh-Quan-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                break;
                            // Tests Ất, then Quý. Ất, or neither stem, gives Chánh-Quan-Cách; Quý
                            // without Ất gives Chánh-Tài-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Ất"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Bính, Canh, Đinh. Example: Canh with Đinh and no Bính gives
                            // Thực-Thần-Cách. Đinh alone gives Kiến-Lộc-Cách, and none gives
                            // Phiến-Ấn-Cách, the same name as the Bính leaf.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Đinh"))
                                        {
                                            kqua = "Kiến-Lộc-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Chánh-Ấn-Cách; no stem is tested.
                            case "Ngọ":
                                kqua = "Chánh-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                break;
                            // Tests Ất, then Đinh. Ất, or neither stem, gives Chánh-Quan-Cách;
                            // Đinh without Ất gives Chánh-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Ất"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, then Nhâm. Canh, or neither stem, gives Thực-Thần-Cách;
                            // Nhâm without Canh gives Phiến-Tài-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Nhâm"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thương-Quan-Cách; no stem is tested.
                            case "Dậu":
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";

                                break;
                            // Đinh is tested before Tân. The default returns Chánh-Ấn-Cách, the
                            // same as the Đinh path.
                            case "Tuất":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives Phiến-Tài-Cách;
                            // Giáp without Nhâm gives Thất-Sát-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Chánh-Tài-Cách; no stem is tested.
                            case "Tý":
                                kqua = "Chánh-Tài-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                break;
                            // Tests Quý, then Tân. Quý, or neither stem, gives Chánh-Tài-Cách; Tân
                            // without Quý gives Thương-Quan-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Quý"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Ngọ, Dậu and Tý are fixed, and every other case tests
                    // exactly two stems.
                    case "Kỷ":
                        switch (ChiThang)
                        {
                            // Tests Giáp, then Bính. Giáp, or neither stem, gives Chánh-Quan-Cách;
                            // Bính without Giáp gives Chánh-Ấn-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thất-Sát-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Thất-Sát-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                break;
                            // Tests Quý, then Ất. Quý, or neither stem, gives Phiến-Tài-Cách; Ất
                            // without Quý gives Thất-Sát-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Quý"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Ất"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Bính, then Canh. Bính, or neither stem, gives Chánh-Ấn-Cách;
                            // Canh without Bính gives Thương-Quan-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách, the same result as the Đinh section gives for
                            // this month.
                            case "Ngọ":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Tests Ất, then Đinh. Ất, or neither stem, gives Thất-Sát-Cách; Đinh
                            // without Ất gives Phiến-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Ất"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Canh, then Nhâm. Canh, or neither stem, gives
                            // Thương-Quan-Cách; Nhâm without Canh gives Chánh-Tài-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Nhâm"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thực-Thần-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Thực-Thần-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                break;
                            // Tests Tân, then Đinh. Tân, or neither stem, gives Thực-Thần-Cách;
                            // Đinh without Tân gives Phiến-Ấn-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Tân"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives Chánh-Tài-Cách;
                            // Giáp without Nhâm gives Chánh-Quan-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Phiến-Tài-Cách; no stem is tested.
                            case "Tý":
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                break;
                            // Tests Tân, then Quý. Tân, or neither stem, gives Thực-Thần-Cách; Quý
                            // without Tân gives Phiến-Tài-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Tân"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Thân, Dậu and Tý are fixed. Tuất tests Mậu, but both of
                    // its leaves return the same name.
                    case "Canh":
                        switch (ChiThang)
                        {
                            // Tests Giáp, Bính, Mậu. Example: Bính with Mậu and no Giáp gives
                            // Thất-Sát-Cách. Mậu alone gives Phiến-Ấn-Cách, and none gives
                            // Phiến-Tài-Cách, as the Giáp leaf does.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Phiến-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Chánh-Tài-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Chánh-Tài-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                break;
                            // Tests Mậu, Quý, Ất. Example: Quý and Ất without Mậu give
                            // Thương-Quan-Cách. Ất alone gives Chánh-Tài-Cách, and none gives
                            // Phiến-Ấn-Cách, the name of the Mậu leaf.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Bính, then Mậu. Bính, or neither stem, gives Thất-Sát-Cách;
                            // Mậu without Bính gives Phiến-Ấn-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Đinh, then Kỷ. Đinh, or neither stem, gives Chánh-Quan-Cách;
                            // Kỷ without Đinh gives Chánh-Ấn-Cách.
                            case "Ngọ":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Kỷ"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Kỷ, Đinh, Ất, with Kỷ ahead of Đinh, the reverse of the Ngọ
                            // case. A chart with both Kỷ and Đinh gives Chánh-Ấn-Cách here but
                            // Chánh-Quan-Cách for Ngọ. Ất alone gives Chánh-Tài-Cách, and none
                            // gives Chánh-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách, and Dậu just below is fixed to Dương-Nhận-Cách;
                            // neither month tests a stem.
                            case "Thân":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            case "Dậu":
                                kqua = "Dương-Nhận-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Dương-Nhận-Cách</b>. ";
                                break;
                            // Mậu only changes the sentence. Both leaves return Phiến-Ấn-Cách, one
                            // naming Mậu and one not.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives Thực-Thần-Cách;
                            // Giáp without Nhâm gives Phiến-Tài-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thương-Quan-Cách; no stem is tested.
                            case "Tý":
                                kqua = "Thương-Quan-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                break;
                            // Tests Kỷ, then Quý. Kỷ, or neither stem, gives Chánh-Ấn-Cách; Quý
                            // without Kỷ gives Thương-Quan-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Dậu and Tý are fixed. Thân holds the one fallback in
                    // the table with a name that appears nowhere else.
                    case "Tân":
                        switch (ChiThang)
                        {
                            // Tests Giáp, Bính, Mậu. Example: Bính and Mậu without Giáp give
                            // Chánh-Quan-Cách. Mậu alone gives Chánh-Ấn-Cách, and none gives
                            // Chánh-Tài-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Chánh-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Phiến-Tài-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Phiến-Tài-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                break;
                            // Tests Mậu, Quý, Ất. Example: Quý with Ất and no Mậu gives
                            // Thực-Thần-Cách. Ất alone gives Phiến-Tài-Cách, and none gives
                            // Chánh-Ấn-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Bính, then Mậu. Bính, or neither stem, gives Chánh-Quan-Cách;
                            // Mậu without Bính gives Chánh-Ấn-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Đinh is tested before Kỷ. The default returns Thất-Sát-Cách, the same
                            // as the Đinh path.
                            case "Ngọ":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Kỷ"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Kỷ, Đinh, Ất. Kỷ comes before Đinh here but after it in the
                            // Ngọ case, so Kỷ with Đinh gives Phiến-Ấn-Cách here and Thất-Sát-Cách
                            // for Ngọ. Đinh without Kỷ gives Thất-Sát-Cách, Ất alone gives
                            // Phiến-Tài-Cách, and none gives Phiến-Ấn-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Nhâm, then Mậu. Nhâm gives Thương-Quan-Cách and Mậu alone
                            // gives Chánh-Ấn-Cách. Neither stem gives Nhận-Cách, the only leaf in
                            // the table returning that string, which is a different string from
                            // Dương-Nhận-Cách.
                            case "Thân":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Nhận-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Nhận-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Tests Mậu, then Đinh. Mậu, or neither stem, gives Chánh-Ấn-Cách;
                            // Đinh without Mậu gives Thất-Sát-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Nhâm, then Giáp. Nhâm, or neither stem, gives
                            // Thương-Quan-Cách; Giáp without Nhâm gives Chánh-Tài-Cách.
                            case "Hợi":
                                if (Bazi.Contains("Nhâm"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Nhâm</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Giáp"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Thực-Thần-Cách; no stem is tested.
                            case "Tý":
                                kqua = "Thực-Thần-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                break;
                            // Tests Kỷ, then Quý. Kỷ, or neither stem, gives Phiến-Ấn-Cách; Quý
                            // without Kỷ gives Thực-Thần-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Quý"))
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Quý</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Dậu, Hợi and Tý are fixed. Hợi and Tý give
                    // Kiến-Lộc-Cách and Dương-Nhận-Cách, the pair the Canh section gives for Thân
                    // and Dậu.
                    case "Nhâm":
                        switch (ChiThang)
                        {
                            // Tests Giáp, Bính, Mậu. Example: Bính with Mậu and no Giáp gives
                            // Phiến-Tài-Cách. Mậu alone gives Thất-Sát-Cách, and none gives
                            // Thực-Thần-Cách, the same name as the Giáp leaf.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thực-Thần-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Thương-Quan-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Thương-Quan-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                break;
                            // Tests Mậu, then Ất. Mậu, or neither stem, gives Thất-Sát-Cách; Ất
                            // without Mậu gives Thương-Quan-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Ất"))
                                    {
                                        kqua = "Thương-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thương-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Bính, Canh, Mậu. Example: Canh and Mậu without Bính give
                            // Phiến-Ấn-Cách. Mậu alone gives Thất-Sát-Cách, and none gives
                            // Phiến-Tài-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Phiến-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Phiến-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Đinh, then Kỷ. Đinh, or neither stem, gives Chánh-Tài-Cách; Kỷ
                            // without Đinh gives Chánh-Quan-Cách.
                            case "Ngọ":
                                if (Bazi.Contains("Đinh"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Kỷ"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Kỷ, Đinh, Ất. Kỷ comes first here, so Kỷ with Đinh gives
                            // Chánh-Quan-Cách, while the Ngọ case gives Chánh-Tài-Cách for the
                            // same pair. Ất alone gives Thương-Quan-Cách, and none gives
                            // Chánh-Quan-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Canh, then Mậu. Canh, or neither stem, gives Phiến-Ấn-Cách;
                            // Mậu without Canh gives Thất-Sát-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Chánh-Ấn-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Chánh-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                break;
                            // Tests Mậu, Đinh, Tân. Example: Đinh with Tân and no Mậu gives
                            // Chánh-Tài-Cách. Tân alone gives Chánh-Ấn-Cách, and none gives
                            // Thất-Sát-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Mậu"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Tân"))
                                        {
                                            kqua = "Chánh-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Kiến-Lộc-Cách, and Tý just below is fixed to Dương-Nhận-Cách.
                            case "Hợi":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            case "Tý":
                                kqua = "Dương-Nhận-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Dương-Nhận-Cách</b>. ";
                                break;
                            // Tests Kỷ, then Tân. Kỷ, or neither stem, gives Chánh-Quan-Cách; Tân
                            // without Kỷ gives Chánh-Ấn-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Chánh-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Chánh-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // In this section Mão, Dậu, Hợi and Tý are fixed. Ngọ and Mùi begin with the
                    // same two tests, Kỷ then Đinh, and Mùi adds a test for Ất.
                    case "Quý":
                        switch (ChiThang)
                        {
                            // Tests Giáp, Bính, Mậu. Example: Bính and Mậu without Giáp give
                            // Chánh-Tài-Cách. Mậu alone gives Chánh-Quan-Cách, and none gives
                            // Thương-Quan-Cách.
                            case "Dần":
                                if (Bazi.Contains("Giáp"))
                                {
                                    kqua = "Thương-Quan-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Giáp</b> Là <b>Thương-Quan-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Bính"))
                                    {
                                        kqua = "Chánh-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thương-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Thực-Thần-Cách; no stem is tested.
                            case "Mão":
                                kqua = "Thực-Thần-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                break;
                            // Tests Ất, then Mậu. Ất, or neither stem, gives Thực-Thần-Cách; Mậu
                            // without Ất gives Chánh-Quan-Cách.
                            case "Thìn":
                                if (Bazi.Contains("Ất"))
                                {
                                    kqua = "Thực-Thần-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thực-Thần-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thực-Thần-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thực-Thần-Cách</b>. ";
                                    }
                                }

                                break;
                            // Tests Bính, Canh, Mậu. Example: Canh with Mậu and no Bính gives
                            // Chánh-Ấn-Cách. Mậu alone gives Chánh-Quan-Cách, and none gives
                            // Chánh-Tài-Cách.
                            case "Tỵ":
                                if (Bazi.Contains("Bính"))
                                {
                                    kqua = "Chánh-Tài-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Bính</b> Là <b>Chánh-Tài-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Canh"))
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Mậu"))
                                        {
                                            kqua = "Chánh-Quan-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Quan-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Chánh-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Tài-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Kỷ, then Đinh. Kỷ, or neither stem, gives Thất-Sát-Cách; Đinh
                            // without Kỷ gives Phiến-Tài-Cách.
                            case "Ngọ":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                            // The first two tests and their results match the Ngọ case. Only when
                            // neither Kỷ nor Đinh shows does the Ất test run and give
                            // Thực-Thần-Cách. None of the three gives Thất-Sát-Cách.
                            case "Mùi":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Đinh"))
                                    {
                                        kqua = "Phiến-Tài-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Phiến-Tài-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Ất"))
                                        {
                                            kqua = "Thực-Thần-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Ất</b> Là <b>Thực-Thần-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Thất-Sát-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Tests Canh, then Mậu. Canh, or neither stem, gives Chánh-Ấn-Cách;
                            // Mậu without Canh gives Chánh-Quan-Cách.
                            case "Thân":
                                if (Bazi.Contains("Canh"))
                                {
                                    kqua = "Chánh-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Canh</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Chánh-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Chánh-Ấn-Cách</b>. ";
                                    }
                                }

                                break;
                            // Fixed Phiến-Ấn-Cách; no stem is tested.
                            case "Dậu":
                                kqua = "Phiến-Ấn-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                break;
                            // Tests Tân, Mậu, Đinh. Example: Mậu with Đinh and no Tân gives
                            // Chánh-Quan-Cách. Đinh alone gives Phiến-Tài-Cách, and none gives
                            // Phiến-Ấn-Cách.
                            case "Tuất":
                                if (Bazi.Contains("Tân"))
                                {
                                    kqua = "Phiến-Ấn-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Mậu"))
                                    {
                                        kqua = "Chánh-Quan-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Mậu</b> Là <b>Chánh-Quan-Cách</b>. ";
                                    }
                                    else
                                    {
                                        if (Bazi.Contains("Đinh"))
                                        {
                                            kqua = "Phiến-Tài-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Đinh</b> Là <b>Phiến-Tài-Cách</b>. ";
                                        }
                                        else
                                        {
                                            kqua = "Phiến-Ấn-Cách";
                                            Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                        }
                                    }
                                }

                                break;
                            // Fixed Thương-Quan-Cách, and Tý just below is fixed to Kiến-Lộc-Cách.
                            case "Hợi":
                                kqua = "Thương-Quan-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thương-Quan-Cách</b>. ";
                                break;
                            case "Tý":
                                kqua = "Kiến-Lộc-Cách";
                                Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Kiến-Lộc-Cách</b>. ";
                                break;
                            // Tests Kỷ, then Tân. Kỷ, or neither stem, gives Thất-Sát-Cách; Tân
                            // without Kỷ gives Phiến-Ấn-Cách.
                            case "Sửu":
                                if (Bazi.Contains("Kỷ"))
                                {
                                    kqua = "Thất-Sát-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Kỷ</b> Là <b>Thất-Sát-Cách</b>. ";
                                }
                                else
                                {
                                    if (Bazi.Contains("Tân"))
                                    {
                                        kqua = "Phiến-Ấn-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> lộ lên chữ <b>Tân</b> Là <b>Phiến-Ấn-Cách</b>. ";
                                    }
                                    else
                                    {
                                        kqua = "Thất-Sát-Cách";
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang + "</b> Là <b>Thất-Sát-Cách</b>. ";
                                    }
                                }

                                break;
                        }

                        break;
                    // Reached for a CanNgay that matches none of the ten labels, null included,
                    // since a switch on a null string matches no case label. kqua stays empty, so
                    // the second stage runs.
                    default:
                        break;
                }
                //-------------
                if (kqua == "")
                {
                    // Second stage, entered only while kqua is empty. Đinh, Mậu, Giáp, Ất and Tân
                    // first check whether CanThang or CanGio holds one fixed partner stem; if so
                    // they try only a Hóa pattern, and if not they try a counting pattern. Bính,
                    // Kỷ, Canh, Nhâm and Quý go straight to counting. Counts compare whole words
                    // after Split() rather than searching for substrings, and there is no default
                    // label, so any other CanNgay passes through untouched.
                    switch (CanNgay)
                    {
                        case "Đinh":
                            // Both sides of | are evaluated; on bools it gives the same truth
                            // value as ||. Only the month and hour stems count, so a year stem
                            // Nhâm does not select this branch. When either stem is Nhâm but the
                            // inner test fails, the counting test in the else is skipped, and kqua
                            // stays empty for the third stage.
                            if ((CanThang == "Nhâm") | (CanGio == "Nhâm")) //Đinh Nhâm hợp mộc
                            {
                                // Needs two things. First, ChiThang must be Hợi, Mão, Mùi or Dần.
                                // Second, the eight GetNguhanh results for the year, month, day
                                // and hour stems and branches, joined by spaces, must contain no
                                // substring Kim. The joined text includes the day stem's own
                                // result. If the month test fails, && stops before any GetNguhanh
                                // call; otherwise all eight run.
                                if (((ChiThang == "Hợi") || (ChiThang == "Mão") || (ChiThang == "Mùi") || (ChiThang == "Dần")) &&
                                    !(GetNguhanh(CanNam)
                                     + " " + GetNguhanh(ChiNam) + " " + GetNguhanh(CanThang)
                                     + " " + GetNguhanh(ChiThang) + " " + GetNguhanh(CanNgay)
                                     + " " + GetNguhanh(ChiNgay) + " " + GetNguhanh(CanGio)
                                     + " " + GetNguhanh(ChiGio))
                                    .Contains("Kim"))
                                {
                                    // Example: CanNgay Đinh, CanThang Nhâm, ChiThang Mão, and no
                                    // GetNguhanh result containing Kim lead here.
                                    kqua = "Hoá-Mộc-Cách";
                                    // The sentence prints both CanThang and CanGio, whichever of
                                    // them held Nhâm, and takes the month from the Chithang
                                    // argument.
                                    Luancachcuc =
                                        "Nhật Chủ <b> " + CanNgay + " Can Tháng <b>" + CanThang + "</b> Can Giờ " +
                                        "<b>" + CanGio + " </b> sinh tháng <b>" + Chithang +
                                        "</b> Bát Tự không lộ hành <b>Kim</b> Là <b>Hóa-Mộc-Cách</b>. ";
                                }
                                    
                            }
                                
                            else
                            {
                                // Five words: the year, month, day, day again and hour branch.
                                // Because the day branch appears twice, it adds two to every count
                                // it matches. Example: Dần, Ngọ, Tuất, Mão give "Dần Ngọ Tuất Tuất
                                // Mão".
                                var chuoi1 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                                // The branch words followed by the four stems, for counts that
                                // must also see stems, such as the Tý, Nhâm and Quý count below.
                                var lc1 = chuoi1 + " " + Bazi;
                                // Only the months Tỵ, Ngọ and Mùi are tested. Any other month
                                // leaves kqua and Luancachcuc as they were.
                                if (ChiThang == "Tỵ" || ChiThang == "Ngọ" || ChiThang == "Mùi")
                                {
                                    //dem 2 dia chi hoả
                                    var j1 = 0;
                                    // i1 counts Dần and Tuất among the branch words. j11 counts
                                    // Tý, Nhâm and Quý across branches and stems together.
                                    var i1 = 0;
                                    var j11 = 0;
                                    // Split() with no arguments splits on any whitespace and keeps
                                    // empty entries. An empty or null member therefore yields an
                                    // empty token, which no case label matches.
                                    var tach11 = lc1.Split();
                                    // Reuses the method-level i, reset to zero here, so this loop
                                    // does not depend on earlier counting.
                                    for (i = 0; i < tach11.Length; i++)
                                    {
                                        // Matching is exact and case-sensitive. The day stem Đinh
                                        // is among the tokens but is not counted.
                                        switch (tach11[i])
                                        {
                                            case "Tý":
                                            case "Nhâm":
                                            case "Quý":
                                                j11 = j11 + 1;
                                                break;
                                        }
                                    }

                                    // Counts over branch words only, so stems never add to j1 or
                                    // i1.
                                    var tach = chuoi1.Split();
                                    for (i = 0; i < tach.Length; i++)
                                    {
                                        switch (tach[i])
                                        {
                                            case "Tỵ":
                                            case "Ngọ":
                                            case "Mùi":
                                                j1++; //dem so Lộc Phuc
                                                break;
                                            case "Dần":
                                            case "Tuất":
                                                i1++; //dem so DichMa
                                                break;
                                        }
                                    }

                                    //ket luan
                                    if (j1 >= 2 || i1 >= 2)
                                    {
                                        // The enclosing test passes when j1 or i1 reaches two.
                                        // Example with month Ngọ: a day branch of Tỵ makes j1
                                        // three, one for the month plus two for the doubled day,
                                        // so the test passes. If the year branch is Tý, j11 is one
                                        // and the name is not set. The sentence below is still
                                        // written while kqua stays empty, so the third stage runs
                                        // and may replace it.
                                        if (j11 == 0)
                                        {
                                            kqua = "Diêm-Thượng Cách";
                                        }

                                        // Written whenever the enclosing count test passes,
                                        // whether or not kqua was set just above.
                                        Luancachcuc = "Nhật Chủ <b> " + CanNgay + "</b> sinh tháng <b>" + Chithang +
                                                      "</b> Bát Tự <b>Thổ</b> vượng, không có <b>Thủy</b> Là <b>Diêm-Thượng-Cách</b>. ";
                                    }
                                }
                            }

                            break;
                        // Mậu follows the same two-path layout as Đinh: a Hóa test when Quý is the
                        // month or hour stem, and a counting test otherwise.
                        case "Mậu":
                            // Only CanThang and CanGio are compared. Once either is Quý, the
                            // counting test in the else does not run, even if the inner test
                            // fails.
                            if ((CanThang == "Quý") | (CanGio == "Quý")) //Mậu Quý hợp hoả
                            {
                                // ChiThang must be Dần, Ngọ, Tuất or Tỵ, and no joined GetNguhanh
                                // result for the eight members may contain the substring Thủy.
                                if (((ChiThang == "Dần") || (ChiThang == "Ngọ") || (ChiThang == "Tuất") ||
                                     (ChiThang == "Tỵ")) && !(GetNguhanh(CanNam)
                                                             + " " + GetNguhanh(ChiNam) + " " + GetNguhanh(CanThang)
                                                             + " " + GetNguhanh(ChiThang) + " " + GetNguhanh(CanNgay)
                                                             + " " + GetNguhanh(ChiNgay) + " " + GetNguhanh(CanGio)
                                                             + " " + GetNguhanh(ChiGio))
                                    .Contains("Thủy"))
                                {
                                    // Example: CanNgay Mậu, CanGio Quý, ChiThang Ngọ, and no
                                    // GetNguhanh result containing Thủy lead here.
                                    kqua = "Hoá-Hoả-Cách";
                                    Luancachcuc =
                                        "Nhật Chủ <b> " + CanNgay + " Can Tháng <b>" + CanThang + "</b> Can Giờ " +
                                        "<b>" + CanGio + " </b> sinh tháng <b>" + Chithang +
                                        "</b> Bát Tự không lộ hành <b>Thủy</b> Là <b>Hóa-Hỏa-Cách</b>. ";
                                }
                            }
                            else
                            {
                                // Same five-word branch layout as the Đinh block, with the day
                                // branch counted twice.
                                var chuoi1 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                                var lc1 = chuoi1 + " " + Bazi;
                                // Only the four months Thìn, Tuất, Sửu and Mùi enter the count.
                                // Each is one of the words j2 counts, so the month alone makes j2
                                // one.
                                if (ChiThang == "Thìn" || ChiThang == "Tuất" || ChiThang == "Sửu" || ChiThang == "Mùi")
                                {
                                    //dem loc phuc va dia chi Tho
                                    var j2 = 0;
                                    var j22 = 0;
                                    // j2 counts Thìn, Tuất, Sửu and Mùi among the branch words
                                    // only.
                                    var tach22 = chuoi1.Split();
                                    for (i = 0; i < tach22.Length; i++)
                                    {
                                        switch (tach22[i])
                                        {
                                            case "Thìn":
                                            case "Tuất":
                                            case "Sửu":
                                            case "Mùi":
                                                j2 = j2 + 1;
                                                break;
                                        }
                                    }

                                    // j22 counts Mão, Giáp and Ất across branches and stems.
                                    var tach = lc1.Split();
                                    for (i = 0; i < tach.Length; i++)
                                    {
                                        var so1 = tach[i];
                                        if (so1 == "Mão" || so1 == "Giáp" || so1 == "Ất")
                                        {
                                            j22 = j22 + 1;
                                        }
                                    }

                                    //ket luan
                                    if (j2 >= 3)
                                    {
                                        // The enclosing test needs j2 of at least three. Example:
                                        // month Thìn and day Sửu give 1 + 2 = 3. Month Thìn with
                                        // year Tuất and hour Mùi also gives three without the day.
                                        // Any Mão branch, or any Giáp or Ất stem, leaves the name
                                        // unset, though the sentence below is still written.
                                        if (j22 == 0)
                                        {
                                            kqua = "Gia-Thích Cách";
                                        }

                                        // Written whenever j2 reaches three. The third stage can
                                        // later replace it, because kqua may still be empty at
                                        // this point.
                                        Luancachcuc =
                                            "Nhật Chủ <b> " + CanNgay +
                                            " </b> sinh tháng <b>" + Chithang +
                                            "</b> Bát Tự Địa Chi nhiều Thổ, không lộ hành <b>Thủy</b> Là <b>Gia-Thích-Cách</b>. ";
                                    }
                                }
                            }

                            break;
                        // Giáp also has two paths: a Hóa test when Kỷ is the month or hour stem,
                        // and a counting test otherwise.
                        case "Giáp":
                            // The | operator evaluates both comparisons. A year stem Kỷ does not
                            // select this branch.
                            if (CanThang == "Kỷ" | CanGio == "Kỷ") //Giap Ki hợp thổ
                            {
                                // ChiThang must be Thìn, Tuất, Sửu or Mùi, and no joined
                                // GetNguhanh result for the eight members may contain the
                                // substring Mộc.
                                if ((ChiThang == "Thìn" || ChiThang == "Tuất" || ChiThang == "Sửu" || ChiThang == "Mùi") &&
                                    !(GetNguhanh(CanNam)
                                     + " " + GetNguhanh(ChiNam) + " " + GetNguhanh(CanThang)
                                     + " " + GetNguhanh(ChiThang) + " " + GetNguhanh(CanNgay)
                                     + " " + GetNguhanh(ChiNgay) + " " + GetNguhanh(CanGio)
                                     + " " + GetNguhanh(ChiGio))
                                    .Contains("Mộc"))
                                {
                                    // Example: CanNgay Giáp, CanThang Kỷ, ChiThang Sửu, and no
                                    // GetNguhanh result containing Mộc lead here.
                                    kqua = "Hoá-Thổ-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + " Can Tháng <b>" + CanThang +
                                                  "</b> Can Giờ " +
                                                  "<b>" + CanGio + " </b> sinh tháng <b>" + Chithang +
                                                  "</b> Bát Tự không lộ hành <b>Mộc</b> Là <b>Hóa-Thổ-Cách</b>. ";
                                }
                            }
                            else
                            {
                                // Same five-word layout, with the day branch twice, followed by
                                // the stems in the next variable.
                                var chuoi1 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                                var lc1 = chuoi1 + " " + Bazi;
                                // Only the months Dần, Mão and Thìn. Each is one of the words j3
                                // counts, so the month alone makes j3 one.
                                if (ChiThang == "Dần" || ChiThang == "Mão" || ChiThang == "Thìn")
                                {
                                    //dem loc phuc MO
                                    var j3 = 0;
                                    //dem khuc chuc
                                    var j30 = 0;
                                    // j3 counts Dần, Mão and Thìn, and j30 counts Hợi and Mùi,
                                    // both over branch words only.
                                    var tach33 = chuoi1.Split();
                                    for (i = 0; i < tach33.Length; i++)
                                    {
                                        switch (tach33[i])
                                        {
                                            case "Dần":
                                            case "Mão":
                                            case "Thìn":
                                                j3 = j3 + 1;
                                                break;
                                            case "Hợi":
                                            case "Mùi":
                                                j30 = j30 + 1;
                                                break;
                                        }
                                    }

                                    //dem thanh hinh
                                    var j31 = 0;
                                    // j31 counts the Thân and Dậu branches and the Canh and Tân
                                    // stems across the combined words.
                                    var tach = lc1.Split();
                                    for (i = 0; i < tach.Length; i++)
                                    {
                                        var so = tach[i];
                                        if (so == "Thân" || so == "Dậu" || so == "Canh" || so == "Tân")
                                        {
                                            j31 = j31 + 1; //dem so ThanhHinh
                                        }
                                    }

                                    //ket luan
                                    if (j3 >= 2 | j30 >= 2)
                                    {
                                        // The enclosing test passes when j3 or j30 reaches two; |
                                        // evaluates both comparisons. Example: month Mão with day
                                        // Hợi gives j3 one and j30 two, so the test passes. A Tân
                                        // stem in any pillar makes j31 one, which leaves the name
                                        // unset while the sentence is still written.
                                        if (j31 == 0)
                                        {
                                            kqua = "Khúc-Trực Cách";
                                        }

                                        // Written whenever the count test passes, even when j31
                                        // kept the name unset.
                                        Luancachcuc =
                                            "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" +
                                            Chithang + "</b>, Địa Chi Mộc vượng, Bát Tự không lộ hành <b>Kim</b> Là <b>Khúc-Trực-Cách</b>. ";
                                    }
                                }
                            }

                            break;
                        // Ất uses a Hóa test when Canh is the month or hour stem. Otherwise it
                        // uses a counting test that repeats Giáp's.
                        case "Ất":
                            // Only CanThang and CanGio are compared. Once either is Canh, the
                            // counting test in the else is skipped.
                            if (CanThang == "Canh" | CanGio == "Canh") //ất Canh hợp kim
                            {
                                // ChiThang must be Tỵ, Dậu, Sửu or Thân, and no joined GetNguhanh
                                // result for the eight members may contain the substring Hỏa.
                                if ((ChiThang == "Tỵ" || ChiThang == "Dậu" || ChiThang == "Sửu" || ChiThang == "Thân") &&
                                    !(GetNguhanh(CanNam)
                                     + " " + GetNguhanh(ChiNam) + " " + GetNguhanh(CanThang)
                                     + " " + GetNguhanh(ChiThang) + " " + GetNguhanh(CanNgay)
                                     + " " + GetNguhanh(ChiNgay) + " " + GetNguhanh(CanGio)
                                     + " " + GetNguhanh(ChiGio))
                                    .Contains("Hỏa"))
                                {
                                    // Example: CanNgay Ất, CanGio Canh, ChiThang Dậu, and no
                                    // GetNguhanh result containing Hỏa lead here.
                                    kqua = "Hoá-Kim-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + " Can Tháng <b>" + CanThang +
                                                  "</b> Can Giờ " +
                                                  "<b>" + CanGio + " </b> sinh tháng <b>" + Chithang +
                                                  "</b> Bát Tự không lộ hành <b>Hỏa</b> Là <b>Hóa-Kim-Cách</b>. ";
                                }
                            }
                            else
                            {
                                //cach khuc duc
                                var chuoi1 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                                // From here on, the word lists, counters and thresholds repeat the
                                // Giáp block exactly. Only the sentence differs: it drops the
                                // clause about Mộc in the branches. The two blocks are separate
                                // copies, so an edit to one is not carried to the other.
                                var lc1 = chuoi1 + " " + Bazi;
                                if (ChiThang == "Dần" || ChiThang == "Mão" || ChiThang == "Thìn")
                                {
                                    //dem loc phuc MO
                                    var j3 = 0;
                                    //dem khuc chuc
                                    var j30 = 0;
                                    var tach33 = chuoi1.Split();
                                    for (i = 0; i < tach33.Length; i++)
                                    {
                                        switch (tach33[i])
                                        {
                                            case "Dần":
                                            case "Mão":
                                            case "Thìn":
                                                j3 = j3 + 1;
                                                break;
                                            case "Hợi":
                                            case "Mùi":
                                                j30 = j30 + 1;
                                                break;
                                        }
                                    }

                                    //dem thanh hinh
                                    var j31 = 0;
                                    var tach = lc1.Split();
                                    for (i = 0; i < tach.Length; i++)
                                    {
                                        var so = tach[i];
                                        if (so == "Thân" || so == "Dậu" || so == "Canh" || so == "Tân")
                                        {
                                            j31 = j31 + 1; //dem so ThanhHinh
                                        }
                                    }

                                    //ket luan
                                    if (j3 >= 2 | j30 >= 2)
                                    {
                                        // Same outcome rule as in the Giáp block: the count test
                                        // passes when j3 or j30 is at least two, and the name is
                                        // set only when j31 is zero.
                                        if (j31 == 0)
                                        {
                                            kqua = "Khúc-Trực Cách";
                                        }

                                        // Written whenever the count test passes. kqua may still
                                        // be empty here, leaving the third stage free to replace
                                        // this text.
                                        Luancachcuc =
                                            "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" +
                                            Chithang + "</b> Bát Tự không lộ hành <b>Kim</b> Là <b>Khúc-Trực-Cách</b>. ";
                                    }
                                }
                            }

                            break;
                        // Tân uses a Hóa test when Bính is the month or hour stem, and a counting
                        // test otherwise.
                        case "Tân":
                            // Only CanThang and CanGio are compared. Once either is Bính, the
                            // counting test in the else is skipped.
                            if (CanThang == "Bính" | CanGio == "Bính") //Tân Bính hợp thuỷ
                            {
                                // ChiThang must be Thân, Tý, Thìn or Hợi, and no joined GetNguhanh
                                // result for the eight members may contain the substring Thổ.
                                if ((ChiThang == "Thân" || ChiThang == "Tý" || ChiThang == "Thìn" || ChiThang == "Hợi") &&
                                    !(GetNguhanh(CanNam)
                                     + " " + GetNguhanh(ChiNam) + " " + GetNguhanh(CanThang)
                                     + " " + GetNguhanh(ChiThang) + " " + GetNguhanh(CanNgay)
                                     + " " + GetNguhanh(ChiNgay) + " " + GetNguhanh(CanGio)
                                     + " " + GetNguhanh(ChiGio))
                                    .Contains("Thổ"))
                                {
                                    // Example: CanNgay Tân, CanThang Bính, ChiThang Tý, and no
                                    // GetNguhanh result containing Thổ lead here.
                                    kqua = "Hoá-Thuỷ-Cách";
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + " Can Tháng <b>" + CanThang +
                                                  "</b> Can Giờ " +
                                                  "<b>" + CanGio + " </b> sinh tháng <b>" + Chithang +
                                                  "</b> Bát Tự không lộ hành <b>Thổ</b> Là <b>Hóa-Thủy-Cách</b>. ";
                                }
                            }
                            else
                            {
                                // Same five-word layout with the day branch twice. The next
                                // variable appends the four stems.
                                var chuoi1 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                                var lc1 = chuoi1 + " " + Bazi;
                                // Only the months Thân, Dậu and Tuất. Each is one of the words j8
                                // counts, so the month alone makes j8 one.
                                if (ChiThang == "Thân" || ChiThang == "Dậu" || ChiThang == "Tuất")
                                {
                                    //dem dia chi kim va ti suu
                                    var j8 = 0;
                                    var j88 = 0;
                                    // j8 counts Thân, Dậu and Tuất, and j88 counts Tỵ and Sửu,
                                    // both over branch words only.
                                    var tach88 = chuoi1.Split();
                                    for (i = 0; i < tach88.Length; i++)
                                    {
                                        switch (tach88[i])
                                        {
                                            case "Thân":
                                            case "Dậu":
                                            case "Tuất":
                                                j8 = j8 + 1;
                                                break;
                                            case "Tỵ":
                                            case "Sửu":
                                                j88 = j88 + 1;
                                                break;
                                        }
                                    }

                                    //dem hoa
                                    var j89 = 0;
                                    // j89 counts the Ngọ branch plus the Bính and Đinh stems
                                    // across the combined words.
                                    var tach = lc1.Split();
                                    for (i = 0; i < tach.Length; i++)
                                    {
                                        var so = tach[i];
                                        if (so == "Ngọ" || so == "Bính" || so == "Đinh")
                                        {
                                            j89 = j89 + 1;
                                        }
                                    }

                                    //ket luan
                                    if (j8 >= 2 | j88 >= 2)
                                    {
                                        // The enclosing test passes when j8 or j88 reaches two.
                                        // Example: month Dậu with day Thân gives j8 three. A year
                                        // stem Bính does not trigger the Hóa test, which reads
                                        // only CanThang and CanGio, but here it makes j89 one. The
                                        // name then stays unset while the sentence is still
                                        // written.
                                        if (j89 == 0)
                                        {
                                            kqua = "Tùng-Cách Cách";
                                        }

                                        // Written whenever the count test passes. kqua may remain
                                        // empty, and the third stage can then overwrite this text.
                                        Luancachcuc =
                                            "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" + Chithang +
                                            "</b> Bát Tự không lộ hành <b>Hỏa</b> Là <b>Tùng-Cách-Cách</b>. ";
                                    }
                                }
                            }

                            break;
                        // Bính has no Hóa test. It goes straight to a count with the same word
                        // lists and thresholds as Đinh's counting branch.
                        case "Bính":

                            // Same five-word layout with the day branch twice. The next variable
                            // appends the stems.
                            var chuoi5 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                            var lc5 = chuoi5 + " " + Bazi;
                            // Only the months Tỵ, Ngọ and Mùi. Each is one of the words j4 counts,
                            // so j4 starts at one.
                            if ((ChiThang == "Tỵ"
                                 || ChiThang == "Ngọ"
                                 || ChiThang == "Mùi")) //xem tháng có thượng tú dương vượng
                            {
                                var j4 = 0;
                                var i4 = 0;
                                var j44 = 0;
                                // j44 counts Tý, Nhâm and Quý across branches and stems. The day
                                // stem Bính is among the tokens but is not in this list.
                                var tach44 = lc5.Split();
                                for (i = 0; i < tach44.Length; i++)
                                {
                                    switch (tach44[i])
                                    {
                                        case "Tý":
                                        case "Nhâm":
                                        case "Quý":
                                            j44 = j44 + 1;
                                            break;
                                    }
                                }

                                // j4 counts Tỵ, Ngọ and Mùi, and i4 counts Dần and Tuất, both over
                                // branch words only.
                                var tach4 = chuoi5.Split();
                                for (i = 0; i < tach4.Length; i++)
                                {
                                    switch (tach4[i])
                                    {
                                        case "Tỵ":
                                        case "Ngọ":
                                        case "Mùi":
                                            j4++; //dem so Lộc Phuc
                                            break;
                                        case "Dần":
                                        case "Tuất":
                                            i4++; //dem so DichMa
                                            break;
                                    }
                                }

                                //ket luan
                                if (j4 >= 2 || i4 >= 2)
                                {
                                    // The enclosing test passes when j4 or i4 reaches two.
                                    // Example: month Mùi with year Ngọ gives j4 two. A Quý stem in
                                    // any pillar gives j44 one, so the sentence is written but
                                    // kqua stays empty.
                                    if (j44 == 0)
                                    {
                                        kqua = "Diêm-Thượng Cách";
                                    }

                                    // Written whenever the count test passes, as in the Đinh
                                    // block.
                                    Luancachcuc = "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" + Chithang +
                                                  "</b> Bát Tự Thổ Vượng, không lộ hành <b>Thủy</b> Là <b>Diêm-Thượng-Cách</b>. ";
                                }
                            }

                            break;
                        // Kỷ has no Hóa test. It applies the same four-month count as Mậu's
                        // counting branch, with the same three-count threshold and the same Mão,
                        // Giáp, Ất check.
                        case "Kỷ":
                            // Same five-word layout with the day branch twice. The next variable
                            // appends the stems.
                            var chuoi2 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                            var lc2 = chuoi2 + " " + Bazi;
                            // Only Thìn, Tuất, Sửu and Mùi enter, and each is also counted below,
                            // so the month alone contributes one.
                            if (ChiThang == "Thìn" || ChiThang == "Tuất" || ChiThang == "Sửu" || ChiThang == "Mùi")
                            {
                                //dem loc phuc va dia chi Tho
                                var j5 = 0;
                                var j55 = 0;
                                // j55 counts Thìn, Tuất, Sửu and Mùi over branch words. The j5
                                // loop after it counts Mão, Giáp and Ất across branches and stems.
                                var tach55 = chuoi2.Split();
                                for (i = 0; i < tach55.Length; i++)
                                {
                                    switch (tach55[i])
                                    {
                                        case "Thìn":
                                        case "Tuất":
                                        case "Sửu":
                                        case "Mùi":
                                            j55 = j55 + 1;
                                            break;
                                    }
                                }

                                // j5 counts Mão, Giáp and Ất; any one of them keeps the name
                                // unset.
                                var tach = lc2.Split();
                                for (i = 0; i < tach.Length; i++)
                                {
                                    var so1 = tach[i];
                                    if (so1 == "Mão" || so1 == "Giáp" || so1 == "Ất")
                                    {
                                        j5 = j5 + 1;
                                    }
                                }

                                //ket luan
                                if (j55 >= 3)
                                {
                                    // The enclosing test needs j55 of at least three. Example:
                                    // month Sửu with day Mùi gives 1 + 2 = 3. A Giáp stem anywhere
                                    // then makes j5 one and keeps kqua empty, while the sentence
                                    // is still written.
                                    if (j5 == 0)
                                    {
                                        kqua = "Gia-Thích Cách";
                                    }

                                    // Written whenever j55 reaches three. kqua may still be empty,
                                    // so the third stage may overwrite this text.
                                    Luancachcuc =
                                        "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" + Chithang +
                                        "</b> Bát Tự Thổ Vượng, không lộ hành <b>Mộc</b> Là <b>Gia-Thích-Cách</b>. ";
                                }
                            }

                            break;
                        // Canh has no Hóa test. Its count uses the same words and thresholds as
                        // Tân's counting branch, but takes three passes over the words instead of
                        // two.
                        case "Canh":
                            var chuoi3 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                            var lc3 = chuoi3 + " " + Bazi;
                            // Only Thân, Dậu and Tuất enter, and each is counted into j66, so the
                            // month alone contributes one.
                            if (ChiThang == "Thân" || ChiThang == "Dậu" || ChiThang == "Tuất")
                            {
                                var j6 = 0;
                                var j66 = 0;
                                // j66 counts Thân, Dậu and Tuất among the branch words.
                                var tach66 = chuoi3.Split();
                                for (i = 0; i < tach66.Length; i++)
                                {
                                    switch (tach66[i])
                                    {
                                        case "Thân":
                                        case "Dậu":
                                        case "Tuất":
                                            j66 = j66 + 1;
                                            break;
                                    }
                                }

                                //dem chi ti suu
                                var tach = chuoi3.Split();
                                // A second pass over the same branch words, split again, counting
                                // Tỵ and Sửu into j6.
                                for (i = 0; i < tach.Length; i++)
                                {
                                    switch (tach[i])
                                    {
                                        case "Tỵ":
                                        case "Sửu":
                                            j6++;
                                            break;
                                    }
                                }

                                //dem hoa
                                var j67 = 0;
                                // j67 counts the Ngọ branch and the Bính and Đinh stems across the
                                // combined words.
                                var tach67 = lc3.Split();
                                for (i = 0; i < tach67.Length; i++)
                                {
                                    var so67 = tach67[i];
                                    if (so67 == "Ngọ" || so67 == "Bính" || so67 == "Đinh")
                                    {
                                        j67 = j67 + 1;
                                    }
                                }

                                //ket luan
                                if (j6 >= 2 | j66 >= 2)
                                {
                                    // The enclosing test passes when j6 or j66 reaches two.
                                    // Example: month Thân, year Tỵ and hour Sửu give j66 one and
                                    // j6 two, so the test passes. A Bính or Đinh stem, or a Ngọ
                                    // branch, leaves kqua empty while the sentence is still
                                    // written.
                                    if (j67 == 0)
                                    {
                                        kqua = "Tùng-Cách Cách";
                                    }

                                    // Written whenever the count test passes, even when j67 kept
                                    // the name unset.
                                    Luancachcuc =
                                        "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" + Chithang +
                                        "</b> Bát Tự Kim Vượng không lộ hành <b>Hỏa</b> Là <b>Tùng-Cách-Cách</b>. ";
                                }
                            }

                            break;
                        // Nhâm falls through into the Quý body, so both day stems share one count.
                        // Only the day stem printed in the sentence differs.
                        case "Nhâm":
                        case "Quý":
                            // Same five-word layout with the day branch twice. The next variable
                            // appends the stems.
                            var chuoi4 = ChiNam + " " + ChiThang + " " + ChiNgay + " " + ChiNgay + " " + ChiGio;
                            var lc4 = chuoi4 + " " + Bazi;

                            // Only the months Hợi, Tý and Sửu. Each is one of the words j77
                            // counts, so j77 starts at one.
                            if (ChiThang == "Hợi" || ChiThang == "Tý" || ChiThang == "Sửu")
                            {
                                //dem hom luong qua va dia chi duong nhan
                                var j7 = 0;
                                var j77 = 0;
                                var j78 = 0;
                                // j77 counts Hợi, Tý and Sửu, and j78 counts Thân and Thìn, both
                                // over branch words only.
                                var tach77 = chuoi4.Split();
                                for (i = 0; i < tach77.Length; i++)
                                {
                                    switch (tach77[i])
                                    {
                                        case "Hợi":
                                        case "Tý":
                                        case "Sửu":
                                            j77 = j77 + 1;
                                            break;
                                        case "Thân":
                                        case "Thìn":
                                            j78 = j78 + 1;
                                            break;
                                    }
                                }

                                //dem mui tuat tho
                                var tach = lc4.Split();
                                // j7 counts the Mùi and Tuất branches and the Mậu and Kỷ stems.
                                // Sửu and Thìn are not in this list, so they raise j77 or j78
                                // without blocking the name.
                                for (i = 0; i < tach.Length; i++)
                                {
                                    var so1 = tach[i];
                                    if (so1 == "Mùi" || so1 == "Tuất" || so1 == "Mậu" || so1 == "Kỷ")
                                    {
                                        j7++;
                                    }
                                }

                                //ket luan
                                if (j77 >= 2 | j78 >= 2)
                                {
                                    // The enclosing test passes when j77 or j78 reaches two.
                                    // Example: month Tý with day Hợi gives j77 three. With no Mùi,
                                    // Tuất, Mậu or Kỷ anywhere, the name becomes Nhuận-Hạ Cách,
                                    // spelled with a space before Cách.
                                    if (j7 == 0)
                                    {
                                        kqua = "Nhuận-Hạ Cách";
                                    }

                                    // Written whenever the count test passes, even when j7 kept
                                    // the name unset.
                                    Luancachcuc =
                                        "Nhật Chủ <b> " + CanNgay + " </b> sinh tháng <b>" + Chithang +
                                        "</b> Bát Tự <b>Thủy</b> Vượng không lộ hành <b>Thổ</b> Là <b>Nhuận-Hạ-Cách</b>. ";
                                }
                            }

                            // Ends the second stage. A chart that only reached a branch that
                            // writes the sentence enters the third stage with Luancachcuc already
                            // set and kqua still empty.
                            break;
                    }
                }
                //-------------

                if (kqua == "")
                {
                    // Third stage, entered only while kqua is empty. Relational operators bind
                    // tighter than &, and & tighter than &&. The test therefore reads:
                    // NhatchuVuongSuy returns Cực Nhược; three GetDiemvuong values, each taking
                    // the month branch with the year, day or hour branch in turn, convert to four
                    // or less; GetTaiChi holds; and ThucThan or ThuongQuan holds. A false first
                    // test stops evaluation. Once it passes, all three GetDiemvuong calls run,
                    // because & does not short-circuit. A value Convert.ToInt32 cannot convert
                    // throws, and the catch returns the empty name.
                    if (NhatchuVuongSuy() == "Cực Nhược"
                        && Convert.ToInt32(GetDiemvuong(ChiThang, ChiNam)) <= 4
                        & Convert.ToInt32(GetDiemvuong(ChiThang, ChiNgay)) <= 4
                        & Convert.ToInt32(GetDiemvuong(ChiThang, ChiGio)) <= 4
                        && GetTaiChi(CanNgay, ChiThang)
                        && ThucThan(CanNgay, Bazi) | ThuongQuan(CanNgay, Bazi))
                    {
                        // Sets the name only when neither An nor Kieu holds, as the next two
                        // checks do.
                        if (!An(CanNgay, Bazi) & !Kieu(CanNgay, Bazi))
                        {
                            kqua = "Tòng-Tài Cách";
                        }

                        // Written once the outer test passes, even when the An or Kieu test leaves
                        // kqua empty. The checks after it then still run and may overwrite this
                        // sentence.
                        Luancachcuc = "Nhật Chủ <b>Cực Nhược<b>, nhiều <b>Tài</b> và <b>Thực/Thương</b>, " +
                                      "không có <b>Ấn/Kiêu</b> Là <b>Tòng-Tài-Cách</b>. ";
                    }

                    // Needs both Quan and Sat, evaluated together by &, not just one of them.
                    // NhatchuVuongSuy is called again here rather than reusing the earlier result.
                    if (kqua == "" && NhatchuVuongSuy() == "Cực Nhược"
                        && (Quan(CanNgay, Bazi) & Sat(CanNgay, Bazi)))
                    {
                        if (!An(CanNgay, Bazi) & !Kieu(CanNgay, Bazi))
                        {
                            kqua = "Tòng-Sát Cách";
                        }

                        // Written even when the An or Kieu test leaves kqua empty. Later checks
                        // may replace it.
                        Luancachcuc = "Nhật Chủ <b>Cực Nhược<b>, nhiều <b>Quan/Sát</b>, không có <b>Ấn/Kiêu</b> Là <b>Tòng-Sát-Cách</b>. ";
                    }

                    // Needs both ThuongQuan and ThucThan. A chart that met the Tòng-Tài test with
                    // both true and passed its An and Kieu gate already has kqua set, so this
                    // check is skipped for it.
                    if (kqua == "" && NhatchuVuongSuy() == "Cực Nhược"
                        && (ThuongQuan(CanNgay, Bazi) & ThucThan(CanNgay, Bazi)))
                    {
                        if (!An(CanNgay, Bazi) & !Kieu(CanNgay, Bazi))
                        {
                            kqua = "Tòng-Nhi-Cách";
                        }

                        // Written even when the An or Kieu test leaves the name unset, like the
                        // two sentences above.
                        Luancachcuc = "Nhật Chủ <b>Cực Nhược<b>, nhiều <b>Thực/Thương</b>, không có <b>Ấn/Kiêu</b> Là <b>Tòng-Nhi-Cách</b>. ";
                    }
                    // Removing the double negations by De Morgan's law gives (Ty or Kiep) and (An
                    // or Kieu). Unlike the three checks above, this one does not consult
                    // NhatchuVuongSuy.
                    if (kqua == ""
                        && !(!(Ty(CanNgay, Bazi)) && !(Kiep(CanNgay, Bazi))) 
                        && !(!(An(CanNgay, Bazi)) && !(Kieu(CanNgay, Bazi))))
                    {
                        // The name is set only when neither Quan nor Sat holds. Otherwise only the
                        // sentence below is written.
                        if (!Quan(CanNgay, Bazi) 
                            && !Sat(CanNgay, Bazi))
                        {
                            kqua = "Tòng-Vượng Cách";
                        }

                        // Written whenever the outer test passes, replacing any sentence written
                        // by the checks above.
                        Luancachcuc = "Bát Tự nhiều <b>Ấn/Kiêu</b> và <b>Tỷ/Kiếp</b>, không có <b>Quan/Sát</b> Là <b>Tòng-Vượng-Cách</b>. ";
                    }
                    // The outer test is the Tòng-Vượng outer test plus no Quan and no Sat, and it
                    // is evaluated only while kqua is empty.
                    if (kqua == ""
                        && !(!(Ty(CanNgay, Bazi)) && !(Kiep(CanNgay, Bazi))) 
                        && !(!(An(CanNgay, Bazi)) && !(Kieu(CanNgay, Bazi))) 
                        && !Quan(CanNgay, Bazi) 
                        && !Sat(CanNgay, Bazi))
                    {
                        // The name also needs ThucThan and ThuongQuan both false. Otherwise only
                        // the sentence is written.
                        if (!ThucThan(CanNgay, Bazi) 
                            && !ThuongQuan(CanNgay, Bazi))
                        {
                            kqua = "Tòng-Cường Cách";
                        }

                        // Written whenever the outer test passes, as in the checks above.
                        Luancachcuc = "Bát Tự nhiều <b>Tỷ/Kiếp</b> và <b>Ấn/Kiêu</b>, không có <b>Quan/Sát-Thực/Thương</b> Là <b>Tòng-Cường-Cách</b>. ";
                    }
                }
            }
            catch (Exception)
            {
            }

            // Returns the name set by whichever stage matched, or an empty string. Luancachcuc may
            // hold a sentence even when this is empty, since several branches write the sentence
            // without setting the name.
            return kqua;
        }
    }
}
