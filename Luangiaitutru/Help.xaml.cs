/*
 * Shows the help page: on each appearance it builds an HTML help document, saves it to Help.txt
 * through the ClsPhoneSystem instance and reads it back into the label. Three button handlers push
 * the main, tools and about pages modally without animation.
 */
using Xamarin.Forms;
using System;
using System.IO;

namespace Luangiaitutru
{
    public partial class Help : ContentPage
    {
        /// <summary>
        /// One instance serves both the write and the read in OnAppearing.
        /// </summary>
        ClsPhoneSystem cls = new ClsPhoneSystem();
        public Help()
        {
            InitializeComponent();
        }

        public string Helptext()
        {
            return "<!DOCTYPE html><html itemscope='' itemtype='http://schema.org/WebPage'><head>" +
                "<meta http-equiv='content-type' content='text/html; charset=UTF-8'></head><body>" +
                "<div>" +
                "<center><p><font color=blue size=4><b>HƯỚNG DẪN SỬ DỤNG</b></font></p></center>" +
                "<p><b>1. <u>Lập lá số Tứ Trụ</u>:</b></p>" +
                "<p>- Chọn Ngày-Tháng-Năm dương lịch</p><p>- Chọn Giờ sinh</p>" +
                "<p>- Chọn Phút</p><p>- Nhập tên</p><p>- Chọn giới tính</p>" +
                "<p>- Bấm nút <b>Lập lá số</b>.</p>" +
                "<p>- Bấm nút <b>Tùy chọn để Lưu-In-Share File PDF</b>.</p>" +
                "<p>=><font color=Blue><b><i>Phần mềm sẽ tự động cập nhật phiên bản mới(Nếu máy có kết nối mạng) .</i></b></font></p>" +
                "<hr><font color=Red size=2><i><b>- Copyright&copy;2014 - " + System.DateTime.Now.Year.ToString() + " Example Co., Ltd ;  Website: https://www.company.example - Email: contact@company.example ; Hotline: 0000000000</b></i></font>" +
                "</div></body></html>";
        }
    
        protected override void OnAppearing()
        {
            // The file is overwritten on every appearance before it is read back. The label
            // therefore shows the current Helptext content, not an older saved copy.
            cls.WriteFile("Help.txt",Helptext());

            // The two line breaks are added only to the displayed text, not to the saved file.
            Lbhelp.Text = "<br/><br/>" + cls.ReadFile("Help.txt");
        }

        void HomeImageButtonClicked(object sender, System.EventArgs e)
        {
            // Each tap creates a new page and pushes it without awaiting, so repeated taps stack
            // further pages.
            Navigation.PushModalAsync(new MainPage(), false);
        }
        void ToolsImageButtonClicked(object sender, System.EventArgs e)
        {
            Navigation.PushModalAsync(new Tools(), false);
        }
        void AboutImageButtonClicked(object sender, System.EventArgs e)
        {
            Navigation.PushModalAsync(new About(), false);
        }
    }
}
