/*
 * Drives the main birth-chart page. The date, time and gender pickers feed a calendar helper and a
 * chart helper; Recalculate refreshes the header labels whenever an input changes, and Xemluangiai
 * builds a full HTML report of the four pillars and eight luck periods from the same inputs. The
 * report is order-dependent: the calendar object is filled from the birth date (moved to the next
 * day for a 23:xx hour), then the chart object's stem and branch fields are set, and only then are
 * the HTML rows built from both. The report button runs the activation check, writes the report to
 * a text file and opens the report page modally; the other buttons only open pages.
 */
using System;
using System.Text;
using Xamarin.Forms;

namespace Luangiaitutru
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// File, key and date helpers: it reads and writes files and keys, and supplies the stored
        /// date that CheckRun compares against.
        /// </summary>
        private readonly ClsPhoneSystem cls = new ClsPhoneSystem();
        /// <summary>
        /// Calendar conversions. Xemluangiai calls Lichtietkhi first and then reads its Nams,
        /// Thang, Ngay, Gio and Thainguyen values, so it carries state from one report build to the
        /// next.
        /// </summary>
        private readonly ClsCalendar cld = new ClsCalendar();
        /// <summary>
        /// Chart object whose public fields (Giosinh and the Can/Chi pairs for year, month, day and
        /// hour) are set in Xemluangiai before any report row reads them. It is reused, never
        /// recreated, so each report overwrites the previous one's values.
        /// </summary>
        private readonly ClsTutru cltt = new ClsTutru();
        /// <summary>
        /// Only used by CheckRun to judge the activation status read from Treg1.txt.
        /// </summary>
        private readonly ClsDatabase clsd = new ClsDatabase();
        private string state = "";
        /// <summary>
        /// Gender text exactly as shown in the picker ("Nam" or "Nữ"). It is passed into
        /// StartDaivan, GetDaiVan and Hungthan, so it is empty until the picker first fires
        /// SelectedIndexChanged.
        /// </summary>
        private string GT = "";
        /// <summary>
        /// Result returned by OnTimerTick.
        /// </summary>
        private bool ok;

        public MainPage()
        {
            InitializeComponent();
            // Device.StartTimer calls OnTimerTick every second on the UI thread for as long as it
            // returns true.
            Device.StartTimer(TimeSpan.FromSeconds(1), OnTimerTick);
            Cbgioitinh.SelectedIndexChanged += (object sender, EventArgs args) =>
            {
                // Reads the item at SelectedIndex. This runs when OnAppearing sets SelectedItem to
                // "Nam", so GT is filled before the report can be built.
                GT = Cbgioitinh.Items[Cbgioitinh.SelectedIndex];
            };

        }

        private string About()
        {
            return "<!DOCTYPE html><html itemscope='' itemtype='http://schema.org/WebPage'><head><meta http-equiv='content-type' content='text/html; charset=UTF-8'></head><body><div><div><h3><b> PHẦN MỀM PHONG THỦY </b></h3></div><div class='row'><div class='col'><h6><font color ='red'><b><u> Phiên bản máy tính Windows</u></b></font></h6><p>=><a href ='https://softvendor.example/phanmem/#lich-dai-quai' target='_blank'><b> Phần mềm Lịch Đại Quái</b></a><br/>| <a href ='https://softvendor.example/phanmem/#HK-Dai-Quai' target='_blank'><b> HK Đại Quái(Đại Thành-Liên Thành)</b></a><br/>| <a href ='https://softvendor.example/phanmem/#nhat-khoa-thoi-than' target='_blank'><b> Phần mềm Nhật Khóa-Thời Thần</b></a><br/>| <a href ='https://softvendor.example/phanmem/#kymon' target='_blank'><b> Phần mềm Kỳ Môn Độn Giáp</b></a><br/>| <a href ='https://softvendor.example/phanmem/#quedich' target='_blank'><b> Phần mềm Quẻ Dịch</b></a><br/>| <a href ='https://softvendor.example/phanmem/#lich-bat-tu' target='_blank'><b> Phần mềm Lịch Bát Tự</b></a><br/>| <a href ='https://softvendor.example/phanmem/#luan-giai-tu-tru' target='_blank'><b> Phần mềm Luận Giải Tứ Trụ</b></a><br/></p></div><div class='col'><h6><font color ='red'><b><u> Phiên bản Di động Android(Điện thoại-Máy tính bảng)</u></b></font></h6><p>=><a href ='https://softvendor.example/phanmem/#lich-dai-quai' target='_blank'><b> App Lịch Đại Quái</b></a><br/>| <a href ='https://softvendor.example/phanmem/#hk-dai-quai' target='_blank'><b> App Lakinh HK Đại Quái</b></a><br/>| <a href ='https://softvendor.example/phanmem/#Nhat-khoa' target='_blank'><b> App Nhật Khóa-Thời Thần</b></a><br/>| <a href ='https://softvendor.example/phanmem/#Ky-mon-don-giap' target='_blank'><b> App Kỳ Môn Độn Giáp</b></a><br/>| <a href ='https://softvendor.example/phanmem/#que-dich' target='_blank'><b> App Quẻ Dịch</b></a><br/>| <a href ='https://softvendor.example/phanmem/#tu-tru' target='_blank'><b> App Luận Giải Tứ Trụ</b></a><br/></p></div></div><p><font color=blue size=4><b>- Created by Lê Văn Bình-2014 </b></font></p><p><font color=blue size=4><b>- Cell phone : 0900123456 </b></font></p><p><font color=blue size=4><b>- Email : contact@softvendor.example </b></font></p><p><font color=blue size=4><b>- Copyright&copy;2014 - " + System.DateTime.Now.Year.ToString() + " Sao Mai Co., Ltd </b></font></p><p><font color=blue size=4><b>- Address : Số 10-Đường Mẫu-Phường Một-Quận Một-Thành phố Mẫu </b></font></p><p><font color=blue size=4><b>- Hotline: 0900123456 </b></font></p><p><font color=blue size=4><b>- Email : contact@softvendor.example </b></font></p><p><font color=blue size=4><b>- Website : https://softvendor.example ,  https://softvendor.example/phanmem </b></font></p></div></body></html>";
        }

        private string Help()
        {
            return "<!DOCTYPE html><html itemscope='' itemtype='http://schema.org/WebPage'><head><meta http-equiv='content-type' content='text/html; charset=UTF-8'></head><body><div><center><p><font color=blue size=4><b>HƯỚNG DẪN SỬ DỤNG</b></font></p></center><p><b>1. <u>Lập lá số Tứ Trụ</u>:</b></p><p>- Chọn giới tính</p><p>- Chọn Ngày-Tháng-Năm dương lịch</p><p>- Chọn Giờ sinh</p><p>- Chọn Phút</p><p>- Chọn Múi Giờ</p><p><b>=>Lưu ý:</b>  Từ Vĩ Tuyến 17 trở vô Miền Nam: Trước năm 1975 dùng Múi Giờ 8, sau năm 1975 dùng Múi Giờ 7.</p><p>- Bấm nút <b>Xem</b>.</p><p><b>2. <u>Xem Luận giải</u>:</b></p><p>- Bấm nút <b>Luận giải</b>.</p><p><b>3. <u>In luận giải hoặc xuất ra file word</u>:</b></p><p>- Bấm nút <b>In</b> hoặc nút <b>Xuất ra word</b>.</p><p>- Để xem Hướng dẫn sử dụng : Bấm nút <b>Hướng dẫn</b> hoặc <b>F1</b></p><p>- Để thoát khỏi ứng dụng: Bấm nút <b>Thoát</b> hoặc <b>CTR+E</b>.</p><p>=>Để hiện Menu ngữ cảnh: <b>Bấm nút phải chuột</b> trong vùng của ứng dụng.</p><p>=><font color=Blue><b><i>Phần mềm sẽ tự động cập nhật phiên bản mới(Nếu máy có kết nối mạng) .</i></b></font></p><hr><font color=Green size=2><i><b>- Copyright&copy;2014 - " + System.DateTime.Now.Year.ToString() + " Sao Mai Co., Ltd ;  Website: https://softvendor.example - Email: contact@softvendor.example ; Hotline: 0900123456</b></i></font></div></body></html>";
        }

        private string Print()
        {
            // Wraps a freshly built report in a page whose head holds a script meant to open the
            // print dialog. Because it calls Xemluangiai, every call recomputes the chart from the
            // current picker values.
            return "<!DOCTYPE html><html itemscope='' itemtype='http://schema.org/WebPage'><head><meta http-equiv='content-type' content='text/html; charset=UTF-8'><script>{if (document.title='Print'){window.print();}}</script></head><body>" + Xemluangiai() + "</body></html>";
        }

        /// <summary>
        /// Builds the complete report HTML. It first sets the calendar and chart objects for the
        /// chosen date and time, then appends a header block, a four-column pillar table, a summary
        /// row and two rows of luck periods. Every value comes from the two helper objects, so the
        /// setup steps must stay ahead of the first Append.
        /// </summary>
        private string Xemluangiai()
        {
            DateTime dd;
            var d = datepicNgay.Date;
            // A 23:xx hour is counted on the following day. For example, 1970-05-07 at 23:15 gives
            // dd = 1970-05-08, while 22:59 on the same date keeps 1970-05-07.
            if (Tgio.Time.Hours == 23)
            {
                dd = d.AddDays(1);
            }
            else
            {
                dd = d;
            }
            // Only the hour is stored; GetCungmenh later receives it as a string.
            cltt.Giosinh = Tgio.Time.Hours;
            // Loads cld for the shifted date. All the cld.Nams, Thang, Ngay and Gio reads below
            // depend on this call coming first. The constant 7 here is passed the same way to
            // every calendar call in this file, so changing it in one place would make the pillars
            // disagree.
            cld.Lichtietkhi(dd.Day, dd.Month, dd.Year, Tgio.Time.Hours, Tgio.Time.Minutes, 7);
            // Splits each pillar's text from cld into its stem (GetCan) and branch (GetChi) and
            // stores them on cltt. The Thần sát rows further down read these fields back.
            cltt.CanNam = cltt.GetCan(cld.Nams);
            cltt.ChiNam = cltt.GetChi(cld.Nams);
            cltt.CanThang = cltt.GetCan(cld.Thang);
            cltt.ChiThang = cltt.GetChi(cld.Thang);
            cltt.CanNgay = cltt.GetCan(cld.Ngay);
            cltt.ChiNgay = cltt.GetChi(cld.Ngay);
            // Runs on the day stem, which is the reference stem for every ThapThan and GetThantang
            // comparison in the table.
            cltt.NguhanhThapthan(cltt.GetCan(cld.Ngay));
            cltt.CanNam = cltt.GetCan(cld.Nams);
            cltt.ChiNam = cltt.GetChi(cld.Nams);
            cltt.CanThang = cltt.GetCan(cld.Thang);
            cltt.ChiThang = cltt.GetChi(cld.Thang);
            cltt.CanNgay = cltt.GetCan(cld.Ngay);
            cltt.ChiNgay = cltt.GetChi(cld.Ngay);
            // The hour pillar's stem and branch are first set here; the year, month and day pairs
            // are set again just above.
            cltt.CanGio = cltt.GetCan(cld.Gio);
            cltt.ChiGio = cltt.GetChi(cld.Gio);
            // Uses the picked date, not the shifted dd, together with the hour, minute and gender.
            // Its Sotuoidaivan, Songaydaivan, Sothangdaivan and Sonamdaivan values fill the
            // luck-period headers.
            cltt.StartDaivan(datepicNgay.Date, Tgio.Time.Hours, Tgio.Time.Minutes, GT, 7);
            var sb = new StringBuilder();
            sb.Append("<!DOCTYPE html><html lang='en'><head><meta http-equiv='content-type' content='text/html; charset=UTF-8'></head><body>");
            sb.Append("<table cellSpacing='0' cellPadding='0' width='900px' align='center' border='1'>");
            sb.Append("<tr><td><p><center><font size='3' color='Blue'><b><br/>LUẬN GIẢI TỨ TRỤ</b></font></center></p>");
            // The gender text and the name entry are inserted into the HTML as typed.
            sb.Append(" <b>-" + GT + " mệnh</b>&nbsp;&nbsp;&nbsp;&nbsp;" + hoten.Text);
            // Shows the picked date (not dd) and its lunar form from Solar2Lunar, with the "AL"
            // marker removed from that text.
            sb.Append("<br />- <b>Ngày sinh :</b>" + datepicNgay.Date.ToShortDateString() + ", " + Tgio.Time.Hours.ToString() + " giờ, " + Tgio.Time.Minutes.ToString() + " phút. Âm Lịch:" + cld.Solar2Lunar(datepicNgay.Date.Day, datepicNgay.Date.Month, datepicNgay.Date.Year, 7L).Replace("AL", ""));
            // Lichtietkhi is called again with the same arguments as before; this time its return
            // text is appended to the report.
            sb.Append("<br />- " + cld.Lichtietkhi(dd.Day, dd.Month, dd.Year, Tgio.Time.Hours, Tgio.Time.Minutes, 7));
            // When Getstarttk1 returns true for this date and time, the transition time from
            // Getgiogiaolenh is added in parentheses after the solar-term line.
            if (cld.Getstarttk1(dd.Day, dd.Month, dd.Year, Tgio.Time.Hours, Tgio.Time.Minutes, 59, 7))
            {
                sb.Append("(Chuyển tiết lúc: ");
                sb.Append(cld.Getgiogiaolenh(dd.Day, dd.Month, dd.Year, 7).ToString());
                sb.Append(")");
            }
            // Each of the year pillar, Thai nguyên and Mệnh Cung is followed by its nạp âm from
            // GetNapAm1. GetCungmenh is called twice with identical arguments, once for the text
            // and once for the nạp âm, and cltt.Vitri closes the header cell.
            sb.Append("<br />- <b>Bản mệnh :</b>" + cld.Nams + "(" + cltt.GetNapAm1(cld.Nams) +
                    ")<br/>- <b>Thai nguyên: </b>" + cld.Thainguyen + "(" + cltt.GetNapAm1(cld.Thainguyen) +
                    ")<br/>- <b>Mệnh Cung: </b>" + cltt.GetCungmenh(dd.Day, dd.Month, dd.Year, 7, cltt.Giosinh.ToString()) +
                    "(" + cltt.GetNapAm1(cltt.GetCungmenh(dd.Day, dd.Month, dd.Year, 7,
                                         cltt.Giosinh.ToString())) +
                    ") - <b>" + cltt.Vitri + "</b></td></tr>");
            // Opens the inner table. All later rows use four 25% columns in the fixed order year,
            // month, day, hour.
            sb.Append("<tr><td colspan='4'>" +
                "<table cellSpacing='5' cellPadding='5' width='100%' align='center' border='1'>" +
                "<tr><td align='center' width='25%'><b>NĂM</b></td><td align='center' width='25%'><b>THÁNG</b></td><td align='center' width='25%'><b>NGÀY</b></td><td align='center' width='25%'><b>GIỜ</b></td></tr>");
            // Each pillar cell stacks four lines: ThapThan of the day stem against that pillar's
            // stem, the pillar itself, the hidden stems of its branch (CanTang), and GetThantang
            // of the day stem against those hidden stems.
            sb.Append("<tr><td align='center' width='25%'><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cld.Nams)) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cld.Nams + "</b></font><br/>" +
                              "<font size='2' color='Blue'><b>" + cltt.CanTang(cltt.GetChi(cld.Nams)) + "</b></font><br/><font size='2' color='Fuchsia'><b>" +
                              cltt.GetThantang(cltt.GetCan(cld.Ngay), cltt.CanTang(cltt.GetChi(cld.Nams))) + "</b></font><br/></td>");
            sb.Append("<td align='center' width='25%'><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cld.Thang)) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cld.Thang + "</b></font><br/>" +
                              "<font size='2' color='Blue'><b>" + cltt.CanTang(cltt.GetChi(cld.Thang)) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Ngay), cltt.CanTang(cltt.GetChi(cld.Thang))) + "</b></font><br/></td>");
            // In the day column the day stem is compared with itself, so the label is prefixed
            // with "NHẬT /".
            sb.Append("<td align='center' width='25%'><font size='2' color='Fuchsia'><b>NHẬT / " + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cld.Ngay)) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cld.Ngay + "</b></font><br/>" +
                              "<font size='2' color='Blue'><b>" + cltt.CanTang(cltt.GetChi(cld.Ngay)) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Ngay), cltt.CanTang(cltt.GetChi(cld.Ngay))) + "</b></font><br/></td>");
            sb.Append("<td align='center' width='25%'><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cld.Gio)) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cld.Gio + "</b></font><br/>" +
                              "<font size='2' color='Blue'><b>" + cltt.CanTang(cltt.GetChi(cld.Gio)) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Ngay), cltt.CanTang(cltt.GetChi(cld.Gio))) + "</b></font><br/></td></tr>");
            // Row of nạp âm values, one per pillar, taken from GetNapAm1 in the same column order.
            sb.Append("<tr><td align='center' width='25%'><font size='3'><b>" + cltt.GetNapAm1(cld.Nams) + "</b></font></td>" +
                          "<td align='center' width='25%'><font size='3'><b>" + cltt.GetNapAm1(cld.Thang) + "</b></font></td>" +
                          "<td align='center' width='25%'><font size='3'><b>" + cltt.GetNapAm1(cld.Ngay) + "</b></font></td>" +
                          "<td align='center' width='25%'><font size='3'><b>" + cltt.GetNapAm1(cld.Gio) + "</b></font></td></tr>");
            // Every pillar stem is run through Vongtruongsinh against the month branch, not
            // against its own branch.
            sb.Append("<tr><td align='center' width='25%'><font size='4' color='Green'><b>" + cltt.Vongtruongsinh(cltt.GetChi(cld.Thang), cltt.GetCan(cld.Nams)) + "</b></font></td>" +
                "<td align='center' width='25%'><font size='4' color='Green'><b>" + cltt.Vongtruongsinh(cltt.GetChi(cld.Thang), cltt.GetCan(cld.Thang)) + "</b></font></td>" +
                "<td align='center' width='25%'><font size='4' color='Green'><b>" + cltt.Vongtruongsinh(cltt.GetChi(cld.Thang), cltt.GetCan(cld.Ngay)) + "</b></font></td>" +
                "<td align='center' width='25%'><font size='4' color='Green'><b>" + cltt.Vongtruongsinh(cltt.GetChi(cld.Thang), cltt.GetCan(cld.Gio)) + "</b></font></td></tr>");
            // Thần sát row. It reads the CanX/ChiX fields set at the top of the method, so those
            // assignments must stay before this point. Only the day column adds TuPhe and
            // ThapAcDaiBai.
            sb.Append("<tr><td align='center' width='25%'><font size='2' color='Red'><b>" + cltt.ThanSatTruNam() + "</b></font><br/>" +
                          "<font size='2'><b>" + cltt.Hungthan(cltt.ChiNam, GT) + cltt.Amduongsailech(cltt.CanNam + " " + cltt.ChiNam) + "</b></font></td>");
            sb.Append("<td align='center' width='25%'><font size='2' color='Red'><b>" + cltt.ThanSatTruThang() + "</b></font><br/>" +
                          "<font size='2'><b>" + cltt.Hungthan(cltt.ChiThang, GT) + cltt.Amduongsailech(cltt.CanThang + " " + cltt.ChiThang) + "</b></font></td>");
            sb.Append("<td align='center' width='25%'><font size='2' color='Red'><b>" + cltt.ThanSatTruNgay() + "</b></font><br/>" +
                          "<font size='2'><b>" + cltt.Hungthan(cltt.ChiNgay, GT) + cltt.TuPhe(cltt.CanNgay + " " + cltt.ChiNgay) +
                          cltt.ThapAcDaiBai(cltt.CanNgay + " " + cltt.ChiNgay) + cltt.Amduongsailech(cltt.CanNgay + " " + cltt.ChiNgay) + "</b></font></td>");
            sb.Append("<td align='center' width='25%'><font size='2' color='Red'><b>" + cltt.ThanSatTruGio() + "</b></font><br/>" +
                          "<font size='2'><b>" + cltt.Hungthan(cltt.ChiGio, GT) + cltt.Amduongsailech(cltt.CanGio + " " + cltt.ChiGio) + "</b></font></td></tr>");
            // Summary row: Mệnh cục from the month branch and day stem, the day stem with
            // HanhMenhchu and NhatchuVuongSuy, then Dungthan and Kythan as cltt holds them after
            // the earlier calls.
            sb.Append("<tr><td align='center' width='25%'><b>Mệnh cục: <font color='Green'>" + cltt.GetCachCuc(cltt.GetChi(cld.Thang), cltt.GetCan(cld.Ngay)) + "</font></b></td>" +
                "<td align='center' width='25%'><b>Thân: </b><font color='Green'>" + cltt.GetCan(cld.Ngay) + "(" + cltt.HanhMenhchu + ")-" + cltt.NhatchuVuongSuy() + "</font></td>" +
                "<td align='center' width='25%'><b>Dụng thần: </b><font color='Green'>" + cltt.Dungthan + "</font></td>" +
                "<td align='center' width='25%'><b>Kỵ thần: </b><font color='Green'>" + cltt.Kythan + "</font></td></tr>");
            // Headers for luck periods 1–4. Period k shows age Sotuoidaivan + 10(k-1) and year
            // Sonamdaivan + 10(k-1), with the day and month unchanged. For example, Sotuoidaivan 3
            // and Sonamdaivan 1973 give period 4 as "33T" and year 2003.
            sb.Append("<tr><td align='center' width='25%'><b>ĐẠI VẬN 1</b><br/>( " + cltt.Sotuoidaivan.ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + cltt.Sonamdaivan.ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 2</b><br/>( " + (cltt.Sotuoidaivan + 10).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 10).ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 3</b><br/>( " + (cltt.Sotuoidaivan + 20).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 20).ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 4</b><br/>( " + (cltt.Sotuoidaivan + 30).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 30).ToString() + " )</td></tr>");
            // Luck-period cell k. GetDaiVan(month pillar, k, GT) gives the pillar, and the "chi"
            // part of it feeds CanTang. The day stem for GetThantang comes from Getcanchi on dd
            // with "ngay" rather than from cld.Ngay. GetLuunien receives the 10-year span
            // Sonamdaivan + 10(k-1) to Sonamdaivan + 10k.
            sb.Append("<tr><td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 1, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 1, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 1, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 1, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan, cltt.Sonamdaivan + 10) + "</td>");
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 2, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 2, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 2, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 2, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 10, cltt.Sonamdaivan + 20) + "</td>");
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 3, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 3, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 3, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 3, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 20, cltt.Sonamdaivan + 30) + "</td>");
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 4, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 4, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 4, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 4, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 30, cltt.Sonamdaivan + 40) + "</td></tr>");
            // Second header row, for periods 5–8. It uses the same 10-year steps, continuing from
            // offset 40.
            sb.Append("<tr><td align='center' width='25%'><b>ĐẠI VẬN 5</b><br/>( " + (cltt.Sotuoidaivan + 40).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 40).ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 6</b><br/>( " + (cltt.Sotuoidaivan + 50).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 50).ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 7</b><br/>( " + (cltt.Sotuoidaivan + 60).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 60).ToString() + " )</td>" +
                          "<td align='center' width='25%'><b>ĐẠI VẬN 8</b><br/>( " + (cltt.Sotuoidaivan + 70).ToString() + "T - " + cltt.Songaydaivan.ToString() + "/" + cltt.Sothangdaivan.ToString() + "/" + (cltt.Sonamdaivan + 70).ToString() + " )</td></tr>");
            sb.Append("<tr><td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 5, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 5, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 5, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 5, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 40, cltt.Sonamdaivan + 50) + "</td>");
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 6, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 6, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 6, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 6, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 50, cltt.Sonamdaivan + 60) + "</td>");
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 7, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 7, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 7, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 7, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 60, cltt.Sonamdaivan + 70) + "</td>");
            // The last cell also closes the inner table and its wrapping row, leaving only the
            // footer row of the outer table.
            sb.Append("<td width='25%'><center><font size='2' color='Fuchsia'><b>" + cltt.ThapThan(cltt.GetCan(cld.Ngay), cltt.GetCan(cltt.GetDaiVan(cld.Thang, 8, GT))) + "</b></font><br/>" +
                              "<font size='4' color='Green'><b>" + cltt.GetDaiVan(cld.Thang, 8, GT) + "</b></font><br/>" +
                              "<font size='3' color='Blue'><b>" + cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 8, GT), "chi")) + "</b></font><br/>" +
                              "<font size='2' color='Fuchsia'><b>" + cltt.GetThantang(cltt.GetCan(cld.Getcanchi(dd.Day, dd.Month, dd.Year, cltt.Giosinh, 7, "ngay")), cltt.CanTang(cltt.GetCanchiDaivan(cltt.GetDaiVan(cld.Thang, 8, GT), "chi"))) + "</b></font><br/></center>" +
                              cltt.GetLuunien(cltt.Sonamdaivan + 70, cltt.Sonamdaivan + 80) + "</td></tr></table></td></tr>");
            sb.Append("<tr><td><font color='Green' size='2'><i><b>- Copyright&copy;2014 - " + DateTime.Now.Year.ToString() + " Sao Mai Co., Ltd ;  Website: https://softvendor.example - Email: contact@softvendor.example ; Hotline: 0900123456</b></i></font></td></tr></table></body></html>");
            return sb.ToString();
        }

        /// <summary>
        /// Activation check. Declared async void, so callers cannot await it, and an exception
        /// thrown inside it is not returned to the caller.
        /// </summary>
        async void CheckRun()
        {
            var tday = DateTime.Now;
            // DateTime.Parse throws FormatException when the text from Getdate cannot be parsed,
            // and that exception escapes this async void method.
            var ng = tday.Subtract(DateTime.Parse(cls.Getdate()));
            if (ng.Days >= 0 || ng.Days < 0)
            {
                // The contents of Treg1.txt are judged by GetStatus. If the result is true,
                // Writekey runs; otherwise Deletekey runs and the alert is shown.
                if (clsd.GetStatus(cls.ReadFile("Treg1.txt")))
                {
                    cls.Writekey();
                }
                else
                {
                    cls.Deletekey();
                    // The accept label is empty and the cancel label is "OK". DisplayAlert returns
                    // false when the cancel button is pressed, so pressing OK leads to the Kill
                    // below.
                    if (!await DisplayAlert("Tứ Trụ", "Ứng dụng chưa được kích hoạt\n- sid=" +
                        cls.ReadFile("Treg1.txt") + "\n- LH:0900123456", "", "OK"))
                    {
                        // Ends the app's own process immediately.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }
            }
        }

        /// <summary>
        /// Returning true keeps the one-second timer repeating; returning false stops it. In this
        /// class `state` is only ever "", so the first tick sets `ok` and the timer keeps running.
        /// </summary>
        private Boolean OnTimerTick()
        {
            if (state == "")
            {
                ok = true;
            }
            return ok;
        }

        /// <summary>
        /// Time changes go straight to Recalculate, which re-reads both pickers.
        /// </summary>
        void OnTimePickerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            Recalculate();
        }

        /// <summary>
        /// Recalculate does not read the text entry, so this only redraws the same labels.
        /// </summary>
        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
            Recalculate();
        }

        protected override void OnAppearing()
        {
            // Writedat and Writereg run each time the page appears, before the pickers are set.
            cls.Writedat();
            cls.Writereg();
            // Setting the date and time here can fire the date and time handlers, which call
            // Recalculate before the explicit call at the end of this method.
            datepicNgay.Date = new DateTime(1970, 5, 7);
            Tgio.Time = DateTime.Now.TimeOfDay;
            // OnAppearing runs again whenever the page comes back into view (for example, after a
            // modal page closes). This guard stops "Nam" and "Nữ" from being added twice.
            if (Cbgioitinh.Items.Count == 0)
            {
                Cbgioitinh.Items.Add("Nam");
                Cbgioitinh.Items.Add("Nữ");
            }
            // Selecting "Nam" fires SelectedIndexChanged and sets GT. It also resets the gender to
            // "Nam" every time the page reappears.
            Cbgioitinh.SelectedItem = "Nam";
            Recalculate();
        }

        void OnDateSelected(object sender, DateChangedEventArgs args)
        {
            Recalculate();
        }

        /// <summary>
        /// Recalculate does not read the switch either; this handler only refreshes the header
        /// labels.
        /// </summary>
        void OnSwitchToggled(object sender, ToggledEventArgs args)
        {
            Recalculate();
        }

        /// <summary>
        /// Refreshes the header labels from the picked date (only the hour pillar shifts 23:00 to the next day). The
        /// weekday text decides the colour, so it must match "CHỦ NHẬT" exactly for Sundays to show
        /// in red.
        /// </summary>
        void Recalculate()
        {
            // The day number and weekday name use the picked date as is, without the 23:00 shift.
            resultday.Text = datepicNgay.Date.Day.ToString();
            resultname.Text = cld.Getdayname(datepicNgay.Date.Day, datepicNgay.Date.Month, datepicNgay.Date.Year);
            if (resultname.Text == "CHỦ NHẬT")
            {
                resultday.TextColor = Color.Red;
                resultname.TextColor = Color.Red;
            }
            else
            {
                resultday.TextColor = Color.MidnightBlue;
                resultname.TextColor = Color.MidnightBlue;
            }
            // The lunar date is computed on the unshifted date, with "AL" removed from the
            // converted text.
            lbAmlich.Text = "Âm lịch: " + cld.Solar2Lunar(datepicNgay.Date.Day, datepicNgay.Date.Month, datepicNgay.Date.Year, 7L).Replace("AL", "");
            // The hour pillar, like the report's, takes the next day for a 23:00 hour.
            var dd = Tgio.Time.Hours == 23 ? datepicNgay.Date.AddDays(1) : datepicNgay.Date;
            // Getcanchi with "gio" returns the hour pillar text for the shifted date and the
            // picked hour.
            lbAmlich.Text += " - Giờ: " + cld.Getcanchi(dd.Day, dd.Month, dd.Year, Tgio.Time.Hours, 7, "gio");
            // The solar term is looked up for the picked date at a fixed 22:59:59, so the picked
            // time does not change this label.
            lbtiet.Text = "Tiết " + cld.GetTietkhi(datepicNgay.Date.Day, datepicNgay.Date.Month, datepicNgay.Date.Year, 22, 59, 59, 7);
        }

        void LuangiaiButtonClicked(object sender, EventArgs e)
        {
            // CheckRun is not awaited. The report is written and the page opened before the
            // activation alert, if any, appears.
            CheckRun();
            // Rebuilds the report from the current inputs and writes it to Luangiai.txt before the
            // report page is pushed.
            cls.WriteFile("Luangiai.txt", Xemluangiai());
            Navigation.PushModalAsync(new Luangiai(), false);
        }

        void OnImageButtonClicked(object sender, EventArgs e)
        {
            // Opens the same report page without rebuilding or writing the report first, unlike
            // LuangiaiButtonClicked.
            Navigation.PushModalAsync(new Luangiai(), false);
        }

        void AboutImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new About(), false);
        }

        void ToolsImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Tools(), false);
        }

        void HelpImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Help(), false);
        }
    }
}
