/*
 * Checks, one rule at a time, whether a chart position carries a named marker. Each public method
 * compares its stem or branch arguments against a fixed table using exact ordinal string equality,
 * so the Vietnamese names must match character for character, diacritics and Unicode form
 * included. A match returns a short label ending in ", ", and anything else returns an empty
 * string, so several results can be joined by plain concatenation. The methods keep no state and
 * do not call each other. Only CauGiao and NguyenThan also read the class member CanNam, which
 * must be set before either is called.
 */
using System;
using System.Linq;

namespace Luangiaitutru
{
    public partial class ClsTutru
    {
        /// <summary>
        /// Returns "Cấu, ", "Giảo, " or "". The result depends on namhaynu, on which of the two
        /// stem groups the class member CanNam falls in, and on the pair (Chinam, Chi). Two
        /// separate ifs per Chinam can never both match, because Chi cannot equal two different
        /// branches.
        /// </summary>
        public string CauGiao(string Chinam, string Chi, string namhaynu)
        {
            string cau = "";
            // Only the exact strings "Nam" and "Nữ" are handled; any other value, null included,
            // leaves cau empty.
            if (namhaynu == "Nam")
            {
                // A CanNam outside both stem groups matches no case, so the method returns "".
                switch (CanNam)
                {
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // In this group only Tý, Dần, Thìn, Ngọ, Thân and Tuất are tested as
                        // Chinam. Cấu is the branch three places after Chinam in the Tý, Sửu, Dần
                        // … cycle, and Giảo is three places before. For example, Chinam Tý with
                        // Chi Mão gives "Cấu, ", and Chi Dậu gives "Giảo, "; a Chinam such as Sửu
                        // gives "".
                        if (Chinam == "Tý")
                        {
                            if (Chi == "Mão") { cau = "Cấu, "; }
                            if (Chi == "Dậu") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Dần")
                        {
                            if (Chi == "Tỵ") { cau = "Cấu, "; }
                            if (Chi == "Hợi") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Thìn")
                        {
                            if (Chi == "Mùi") { cau = "Cấu, "; }
                            if (Chi == "Sửu") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Ngọ")
                        {
                            if (Chi == "Dậu") { cau = "Cấu, "; }
                            if (Chi == "Mão") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Thân")
                        {
                            if (Chi == "Hợi") { cau = "Cấu, "; }
                            if (Chi == "Tỵ") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Tuất")
                        {
                            if (Chi == "Sửu") { cau = "Cấu, "; }
                            if (Chi == "Mùi") { cau = "Giảo, "; }
                        }
                        break;
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                    case "Ất":
                    case "Kỷ":
                        // In the second stem group only Sửu, Mão, Tỵ, Mùi, Dậu and Hợi are tested,
                        // and the directions flip. Three places after Chinam is Giảo (Sửu with
                        // Thìn), and three places before is Cấu (Sửu with Tuất).
                        if (Chinam == "Sửu")
                        {
                            if (Chi == "Thìn") { cau = "Giảo, "; }
                            if (Chi == "Tuất") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Mão")
                        {
                            if (Chi == "Ngọ") { cau = "Giảo, "; }
                            if (Chi == "Tý") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Tỵ")
                        {
                            if (Chi == "Thân") { cau = "Giảo, "; }
                            if (Chi == "Dần") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Mùi")
                        {
                            if (Chi == "Tuất") { cau = "Giảo, "; }
                            if (Chi == "Thìn") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Dậu")
                        {
                            if (Chi == "Tý") { cau = "Giảo, "; }
                            if (Chi == "Ngọ") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Hợi")
                        {
                            if (Chi == "Dần") { cau = "Giảo, "; }
                            if (Chi == "Thân") { cau = "Cấu, "; }
                        }
                        break;
                }
            }
            if (namhaynu == "Nữ")
            {
                switch (CanNam)
                {
                    case "Ất":
                    case "Kỷ":
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                       // For "Nữ" the tables repeat the "Nam" ones with the two labels swapped.
                       // Here Sửu with Thìn gives "Cấu, ", where the same input for "Nam" gives
                       // "Giảo, ".
                       if (Chinam == "Sửu")
                        {
                            if (Chi == "Thìn") { cau = "Cấu, "; }
                            if (Chi == "Tuất") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Mão")
                        {
                            if (Chi == "Ngọ") { cau = "Cấu, "; }
                            if (Chi == "Tý") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Tỵ")
                        {
                            if (Chi == "Thân") { cau = "Cấu, "; }
                            if (Chi == "Dần") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Mùi")
                        {
                            if (Chi == "Tuất") { cau = "Cấu, "; }
                            if (Chi == "Thìn") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Dậu")
                        {
                            if (Chi == "Tý") { cau = "Cấu, "; }
                            if (Chi == "Ngọ") { cau = "Giảo, "; }
                        }
                        if (Chinam == "Hợi")
                        {
                            if (Chi == "Dần") { cau = "Cấu, "; }
                            if (Chi == "Thân") { cau = "Giảo, "; }
                        }
                        break;
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Also swapped relative to "Nam": Tý with Mão gives "Giảo, " and Tý with
                        // Dậu gives "Cấu, ".
                        if (Chinam == "Tý")
                        {
                            if (Chi == "Mão") { cau = "Giảo, "; }
                            if (Chi == "Dậu") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Dần")
                        {
                            if (Chi == "Tỵ") { cau = "Giảo, "; }
                            if (Chi == "Hợi") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Thìn")
                        {
                            if (Chi == "Mùi") { cau = "Giảo, "; }
                            if (Chi == "Sửu") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Ngọ")
                        {
                            if (Chi == "Dậu") { cau = "Giảo, "; }
                            if (Chi == "Mão") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Thân")
                        {
                            if (Chi == "Hợi") { cau = "Giảo, "; }
                            if (Chi == "Tỵ") { cau = "Cấu, "; }
                        }
                        if (Chinam == "Tuất")
                        {
                            if (Chi == "Sửu") { cau = "Giảo, "; }
                            if (Chi == "Mùi") { cau = "Cấu, "; }
                        }
                        break;
                }
            }
            return cau;
        }
        /// <summary>
        /// Returns "N.Thần, " when Chi sits at a fixed distance from Chinam in the twelve-branch
        /// cycle, and "" otherwise. The distance depends on namhaynu and on the stem group of the
        /// class member CanNam.
        /// </summary>
        public string NguyenThan(string Chinam, string Chi, string namhaynu)
        {
            string nguyen = "";
            if (namhaynu == "Nam")
            {
                switch (CanNam)
                {
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Male, first stem group: Chi is seven places after Chinam. For example,
                        // Tý (0) + 7 = Mùi (7), and Tuất (10) + 7 = 17, which wraps to 5, Tỵ.
                        if (Chinam == "Tý" && Chi == "Mùi") { nguyen = "N.Thần, "; }
                        if (Chinam == "Dần" && Chi == "Dậu") { nguyen = "N.Thần, "; }
                        if (Chinam == "Thìn" && Chi == "Hợi") { nguyen = "N.Thần, "; }
                        if (Chinam == "Ngọ" && Chi == "Sửu") { nguyen = "N.Thần, "; }
                        if (Chinam == "Thân" && Chi == "Mão") { nguyen = "N.Thần, "; }
                        if (Chinam == "Tuất" && Chi == "Tỵ") { nguyen = "N.Thần, "; }
                        break;
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                    case "Ất":
                    case "Kỷ":
                        // Male, second stem group: five places after, for example Sửu (1) + 5 =
                        // Ngọ (6).
                        if (Chinam == "Sửu" && Chi == "Ngọ") { nguyen = "N.Thần, "; }
                        if (Chinam == "Mão" && Chi == "Thân") { nguyen = "N.Thần, "; }
                        if (Chinam == "Tỵ" && Chi == "Tuất") { nguyen = "N.Thần, "; }
                        if (Chinam == "Mùi" && Chi == "Tý") { nguyen = "N.Thần, "; }
                        if (Chinam == "Dậu" && Chi == "Dần") { nguyen = "N.Thần, "; }
                        if (Chinam == "Hợi" && Chi == "Thìn") { nguyen = "N.Thần, "; }
                        break;
                }
            }
            if (namhaynu == "Nữ")
            {
                switch (CanNam)
                {
                    case "Ất":
                    case "Kỷ":
                    case "Đinh":
                    case "Tân":
                    case "Quý":
                        // Female, second stem group: seven places after, for example Sửu (1) + 7 =
                        // Thân (8).
                        if (Chinam == "Sửu" && Chi == "Thân") { nguyen = "N.Thần, "; }
                        if (Chinam == "Mão" && Chi == "Tuất") { nguyen = "N.Thần, "; }
                        if (Chinam == "Tỵ" && Chi == "Tý") { nguyen = "N.Thần, "; }
                        if (Chinam == "Mùi" && Chi == "Dần") { nguyen = "N.Thần, "; }
                        if (Chinam == "Dậu" && Chi == "Thìn") { nguyen = "N.Thần, "; }
                        if (Chinam == "Hợi" && Chi == "Ngọ") { nguyen = "N.Thần, "; }
                        break;
                    case "Giáp":
                    case "Bính":
                    case "Canh":
                    case "Nhâm":
                    case "Mậu":
                        // Female, first stem group: five places after, for example Tý (0) + 5 = Tỵ
                        // (5).
                        if (Chinam == "Tý" && Chi == "Tỵ") { nguyen = "N.Thần, "; }
                        if (Chinam == "Dần" && Chi == "Mùi") { nguyen = "N.Thần, "; }
                        if (Chinam == "Thìn" && Chi == "Dậu") { nguyen = "N.Thần, "; }
                        if (Chinam == "Ngọ" && Chi == "Hợi") { nguyen = "N.Thần, "; }
                        if (Chinam == "Thân" && Chi == "Sửu") { nguyen = "N.Thần, "; }
                        if (Chinam == "Tuất" && Chi == "Mão") { nguyen = "N.Thần, "; }
                        break;
                }
            }
            return nguyen;
        }
        /// <summary>
        /// Sorts Chinamhayngay into one of four three-branch groups (Dần/Ngọ/Tuất, Thân/Thìn/Tý,
        /// Hợi/Mão/Mùi, Dậu/Sửu/Tỵ). Returns "V.Thần, " when Chi is that group's single target
        /// branch. Any branch name outside the twelve returns "".
        /// </summary>
        public string VongThan(string Chinamhayngay, string Chi)
        {
            string vong = "";
            switch (Chinamhayngay)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                                 if (Chi == "Tỵ") { vong = "V.Thần, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                                 if (Chi == "Hợi") { vong = "V.Thần, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                        if (Chi == "Dần") { vong = "V.Thần, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                                 if (Chi == "Thân") { vong = "V.Thần, "; }
                    break;
            }
            return vong;
        }
        /// <summary>
        /// Uses the same four groups as VongThan, but each target is the branch opposite
        /// VongThan's. For example, the Dần group targets Hợi here and Tỵ there.
        /// </summary>
        public string KiepSat(string Chinamhayngay, string Chi)
        {
            string kiep = "";
            switch (Chinamhayngay)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                    if (Chi == "Hợi" ) { kiep = "K.Sát, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Tỵ") { kiep = "K.Sát, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Thân") { kiep = "K.Sát, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                    if (Chi == "Dần") { kiep = "K.Sát, "; }
                    break;
            }
            return kiep;
        }
        /// <summary>
        /// Same grouping again, with each target one branch after KiepSat's. For example, the Dần
        /// group's KiepSat is Hợi, so here it is Tý, and the Dậu group moves from Dần to Mão.
        /// </summary>
        public string TaiSat(string Chinam, string Chi)
        {
            string tai = "";
            switch (Chinam)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                    if (Chi == "Tý") { tai = "T.Sát, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Ngọ") { tai = "T.Sát, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Dậu") { tai = "T.Sát, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                    if (Chi == "Mão") { tai = "T.Sát, "; }
                    break;
            }
            return tai;
        }
        /// <summary>
        /// Each stem pair is tested against its own two branches. The pairs do not overlap, so at
        /// most one if can set the label. For example, Giáp with Mùi gives "T.Ất, ".
        /// </summary>
        public string ThienAt(string CanNgayhoacNam, string ChiKhach)
        {
            string thien = "";
            // The non-short-circuit | and & evaluate both sides, which gives the same result as ||
            // and && here because every operand is a side-effect-free comparison.
            if ((CanNgayhoacNam == "Giáp" | CanNgayhoacNam == "Mậu") && (ChiKhach == "Sửu" | ChiKhach == "Mùi")) { thien = "T.Ất, "; }
            if ((CanNgayhoacNam == "Ất" | CanNgayhoacNam == "Kỷ") && (ChiKhach == "Tý" | ChiKhach == "Thân")) { thien = "T.Ất, "; }
            if ((CanNgayhoacNam == "Bính" | CanNgayhoacNam == "Đinh") && (ChiKhach == "Hợi" | ChiKhach == "Dậu")) { thien = "T.Ất, "; }
            if ((CanNgayhoacNam == "Canh" | CanNgayhoacNam == "Tân") && (ChiKhach == "Dần" | ChiKhach == "Ngọ")) { thien = "T.Ất, "; }
            if ((CanNgayhoacNam == "Nhâm" | CanNgayhoacNam == "Quý") && (ChiKhach == "Mão" | ChiKhach == "Tỵ")) { thien = "T.Ất, "; }
            return thien;
        }
        /// <summary>
        /// The second argument is compared with a stem for some months and with a branch for
        /// others, so the caller must pass whichever kind the month's row expects. For example,
        /// month Dần needs "Đinh", while month Mão needs the branch "Thân". Each Chithang appears
        /// in exactly one row.
        /// </summary>
        public string ThienDuc(string Chithang, string CanhayChi)
        {
            string thien = "";
            if (Chithang == "Dần" && CanhayChi == "Đinh") { thien = "T.Đức, "; }
            if (Chithang == "Mão" && CanhayChi == "Thân") { thien = "T.Đức, "; }
            if (Chithang == "Thìn" && CanhayChi == "Nhâm") { thien = "T.Đức, "; }
            if (Chithang == "Tỵ" && CanhayChi == "Tân") { thien = "T.Đức, "; }
            if (Chithang == "Ngọ" && CanhayChi == "Hợi") { thien = "T.Đức, "; }
            if (Chithang == "Mùi" && CanhayChi == "Giáp") { thien = "T.Đức, "; }
            if (Chithang == "Thân" && CanhayChi == "Quý") { thien = "T.Đức, "; }
            if (Chithang == "Dậu" && CanhayChi == "Dần") { thien = "T.Đức, "; }
            if (Chithang == "Tuất" && CanhayChi == "Bính") { thien = "T.Đức, "; }
            if (Chithang == "Hợi" && CanhayChi == "Ất") { thien = "T.Đức, "; }
            if (Chithang == "Tý" && CanhayChi == "Tỵ") { thien = "T.Đức, "; }
            if (Chithang == "Sửu" && CanhayChi == "Canh") { thien = "T.Đức, "; }
            return thien;
        }
        /// <summary>
        /// Uses the four three-branch month groups, each paired with one stem. For example, a Ngọ
        /// month with Can Bính gives "N.Đức, ", while any other stem or an unknown month gives "".
        /// </summary>
        public string NguyetDuc(string Chithang, string Can)
        {
            string nguyet = "";
            switch (Chithang)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                                if (Can == "Bính") { nguyet = "N.Đức, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                                 if (Can == "Nhâm") { nguyet = "N.Đức, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                               if (Can == "Canh") { nguyet = "N.Đức, "; }
                    break;
                case "Mão":
                case "Mùi":
                case "Hợi":
                                if (Can == "Giáp") { nguyet = "N.Đức, "; }
                    break;
            }
            return nguyet;
        }
        /// <summary>
        /// Returns "Đức, ", "Tú, " or "". For Dần/Ngọ/Tuất and Thân/Thìn/Tý months the single Can
        /// is tested and DanhsachCan is never touched. For the other two groups only DanhsachCan is
        /// used, and both named stems must appear in it.
        /// </summary>
        public string DucTu(string Chithang, string Can, string DanhsachCan)
        {
            string duc = "";
            switch (Chithang)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                    // Dần/Ngọ/Tuất has no stem in both lists, so only one of the two ifs can
                    // match.
                    if (Can == "Bính" | Can == "Đinh") { duc = "Đức, "; }
                    if (Can == "Mậu" | Can == "Quý") { duc = "Tú, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                    // Kỷ appears in both lists, so it sets "Đức, " and then the next line
                    // overwrites it with "Tú, ". Nhâm, Quý and Mậu give "Đức, ", and Bính, Tân and
                    // Giáp give "Tú, ".
                    if (Can == "Nhâm" | Can == "Quý" | Can == "Mậu" | Can == "Kỷ") { duc = "Đức, "; }
                    if (Can == "Bính" | Can == "Tân" | Can == "Giáp" | Can == "Kỷ") { duc = "Tú, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                    // Split() with no arguments splits on whitespace, so DanhsachCan must be a
                    // non-null, space-separated list of stem names. A list holding Canh, Tân and
                    // Ất satisfies both tests, and the later "Tú, " wins.
                    string[] Can2 = DanhsachCan.Split();
                    if (Can2.Contains("Canh") & Can2.Contains("Tân")) { duc = "Đức, "; }
                    if (Can2.Contains("Canh") & Can2.Contains("Ất")) { duc = "Tú, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    // Each array has its own name because all sections of one switch share a
                    // single declaration scope, so declaring Can2 again here would not compile.
                    string[] Can4 = DanhsachCan.Split();
                    if (Can4.Contains("Giáp") & Can4.Contains("Ất")) { duc = "Đức, "; }
                    if (Can4.Contains("Đinh") & Can4.Contains("Nhâm")) { duc = "Tú, "; }
                    break;
            }
            return duc;
        }
        /// <summary>
        /// Returns both labels together as "T.Cực, V.Xương, " when Chi is one of the branches
        /// listed for the stem pair; the Kỷ/Mậu pair accepts four branches. For example, Bính with
        /// Mão matches.
        /// </summary>
        public string VanxuongThaicuc(string CanNamhayNgay, string Chi)
        {
            string Thaicuc = "";
            switch (CanNamhayNgay)
            {
                case "Giáp":
                case "Ất":
                    if ((Chi == "Tý") | (Chi == "Ngọ")) { Thaicuc = "T.Cực, V.Xương, "; }
                    break;
                case "Bính":
                case "Đinh":
                    if ((Chi == "Dậu") | (Chi == "Mão")) { Thaicuc = "T.Cực, V.Xương, "; }
                    break;
                case "Kỷ":
                case "Mậu":
                    if ((Chi == "Thìn") | (Chi == "Tuất") | (Chi == "Sửu") | (Chi == "Mùi")) { Thaicuc = "T.Cực, V.Xương, "; }
                    break;
                case "Canh":
                case "Tân":
                    if ((Chi == "Dần") | (Chi == "Hợi")) { Thaicuc = "T.Cực, V.Xương, "; }
                    break;
                case "Nhâm":
                case "Quý":
                    if ((Chi == "Tỵ") | (Chi == "Thân")) { Thaicuc = "T.Cực, V.Xương, "; }
                    break;
            }
            return Thaicuc;
        }
        /// <summary>
        /// Maps each day stem to one branch. Bính/Mậu share Tỵ and Đinh/Kỷ share Ngọ. For example,
        /// Giáp with Dần gives "Lộc, ".
        /// </summary>
        public string Loc(string CanNgay, string Chi)
        {
            string lan = "";
            switch (CanNgay)
            {
                case "Giáp":
                    if (Chi == "Dần") { lan = "Lộc, "; }
                    break;
                case "Ất":
                    if (Chi == "Mão") { lan = "Lộc, "; }
                    break;
                case "Bính":
                case "Mậu":
                    if (Chi == "Tỵ") { lan = "Lộc, "; }
                    break;
                case "Đinh":
                case "Kỷ":
                    if (Chi == "Ngọ") { lan = "Lộc, "; }
                    break;
                case "Canh":
                    if (Chi == "Thân") { lan = "Lộc, "; }
                    break;
                case "Tân":
                    if (Chi == "Dậu") { lan = "Lộc, "; }
                    break;
                case "Nhâm":
                    if (Chi == "Hợi") { lan = "Lộc, "; }
                    break;
                case "Quý":
                    if (Chi == "Tý") { lan = "Lộc, "; }
                    break;
            }
            return lan;
        }
        /// <summary>
        /// Uses the four three-branch groups again. For example, a Tý year or day with Chi Tý gives
        /// "T.Tinh, ", and a Dậu group matches Chi Dậu.
        /// </summary>
        public string TuongTinh(string ChiNamhayChiNgay, string Chi)
        {
            string tinh = "";
            switch (ChiNamhayChiNgay)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                    if (Chi == "Ngọ") { tinh = "T.Tinh, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Tý") { tinh = "T.Tinh, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                    if (Chi == "Dậu") { tinh = "T.Tinh, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Mão") { tinh = "T.Tinh, "; }
                    break;
            }
            return tinh;
        }
        /// <summary>
        /// Same groups as TuongTinh with different targets. For example, Ngọ with Chi Thân gives
        /// "T.Mã, ", and Mão with Chi Tỵ matches.
        /// </summary>
        public string TrachMa(string ChiNamhayChiNgay, string Chi)
        {
            string ma = "";
            switch (ChiNamhayChiNgay)
            {
                case "Dần":
                case "Ngọ":
                case "Tuất":
                    if (Chi == "Thân") { ma = "T.Mã, "; }
                    break;
                case "Thân":
                case "Thìn":
                case "Tý":
                    if (Chi == "Dần") { ma = "T.Mã, "; }
                    break;
                case "Dậu":
                case "Sửu":
                case "Tỵ":
                    if (Chi == "Hợi") { ma = "T.Mã, "; }
                    break;
                case "Hợi":
                case "Mão":
                case "Mùi":
                    if (Chi == "Tỵ") { ma = "T.Mã, "; }
                    break;
            }
            return ma;
        }
        /// <summary>
        /// Each stem's target is two branches after the branch Loc uses for the same stem. For
        /// example, Giáp moves from Dần to Thìn, and Nhâm moves from Hợi (index 11) to 13, which
        /// wraps to 1, Sửu.
        /// </summary>
        public string KimDu(string CanNgay, string Chi)
        {
            string Kim = "";
            switch (CanNgay)
            {
                case "Giáp":
                    if (Chi == "Thìn") { Kim = "K.Dư, "; }
                    break;
                case "Ất":
                    if (Chi == "Tỵ") { Kim = "K.Dư, "; }
                    break;
                case "Bính":
                case "Mậu":
                    if (Chi == "Mùi") { Kim = "K.Dư, "; }
                    break;
                case "Đinh":
                case "Kỷ":
                    if (Chi == "Thân") { Kim = "K.Dư, "; }
                    break;
                case "Canh":
                    if (Chi == "Tuất") { Kim = "K.Dư, "; }
                    break;
                case "Tân":
                    if (Chi == "Hợi") { Kim = "K.Dư, "; }
                    break;
                case "Nhâm":
                    if (Chi == "Sửu") { Kim = "K.Dư, "; }
                    break;
                case "Quý":
                    if (Chi == "Dần") { Kim = "K.Dư, "; }
                    break;
            }
            return Kim;
        }
        /// <summary>
        /// Takes a whole pillar as one string, a stem, a single space, then a branch, and matches
        /// it against three fixed pillars. Extra or missing spaces make the comparison fail.
        /// </summary>
        public string KimThan(string TruNgayhayGio)
        {
            string Kim = "";
            if (TruNgayhayGio == "Ất Sửu" || TruNgayhayGio == "Kỷ Tỵ" || TruNgayhayGio == "Quý Dậu") { Kim = "K.Thần, "; }
            return Kim;
        }
        /// <summary>
        /// The pillar must be written exactly as "Stem Branch" with one space. Only the four listed
        /// pillars produce "K.Canh, ".
        /// </summary>
        public string KhoiCanh(string TruNgay)
        {
            string Khoi = "";
            if (TruNgay == "Nhâm Thìn" || TruNgay == "Canh Thìn" || TruNgay == "Canh Tuất" || TruNgay == "Mậu Tuất") { Khoi = "K.Canh, "; }
            return Khoi;
        }
        /// <summary>
        /// Returns "Tam Kỳ, " when the whitespace-separated DanhsachCan contains all three stems of
        /// any listed triple. Order, duplicates and extra stems do not matter, and all three
        /// triples give the same label.
        /// </summary>
        public string Tamky(string DanhsachCan)
        {
            string Tam = "";
            // Split() turns repeated spaces into empty entries, which never equal a stem name and
            // so do not change the result. A null DanhsachCan makes this call throw.
            string[] Can2 = DanhsachCan.Split();
            if (Can2.Contains("Giáp") & Can2.Contains("Mậu") & Can2.Contains("Canh")) { Tam = "Tam Kỳ, "; }
            if (Can2.Contains("Ất") & Can2.Contains("Bính") & Can2.Contains("Đinh")) { Tam = "Tam Kỳ, "; }
            if (Can2.Contains("Nhâm") & Can2.Contains("Quý") & Can2.Contains("Tân")) { Tam = "Tam Kỳ, "; }
            return Tam;
        }
        /// <summary>
        /// Pairs each stem with one full pillar string in "Stem Branch" form. For example, Giáp
        /// with "Canh Dần" gives "T.Quán, ", while any other stem or pillar gives "".
        /// </summary>
        public string TuQuan(string CanNamhayNgay, string CanChi)
        {
            string Quan = "";
            switch (CanNamhayNgay)
            {
                case "Giáp":
                    if (CanChi == "Canh Dần") { Quan = "T.Quán, "; }
                    break;
                case "Ất":
                    if (CanChi == "Tân Hợi") { Quan = "T.Quán, "; }
                    break;
                case "Bính":
                    if (CanChi == "Ất Tỵ") { Quan = "T.Quán, "; }
                    break;
                case "Đinh":
                    if (CanChi == "Mậu Ngọ") { Quan = "T.Quán, "; }
                    break;
                case "Mậu":
                    if (CanChi == "Đinh Tỵ") { Quan = "T.Quán, "; }
                    break;
                case "Kỷ":
                    if (CanChi == "Canh Ngọ") { Quan = "T.Quán, "; }
                    break;
                case "Canh":
                    if (CanChi == "Nhâm Thân") { Quan = "T.Quán, "; }
                    break;
                case "Tân":
                    if (CanChi == "Quý Dậu") { Quan = "T.Quán, "; }
                    break;
                case "Nhâm":
                    if (CanChi == "Quý Hợi") { Quan = "T.Quán, "; }
                    break;
                case "Quý":
                    if (CanChi == "Nhâm Tuất") { Quan = "T.Quán, "; }
                    break;
            }
            return Quan;
        }
    }
}
