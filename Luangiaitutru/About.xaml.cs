using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Luangiaitutru
{
    public partial class About : ContentPage
    {
        /// <summary>
        /// One helper instance serves both the write and the read in OnAppearing.
        /// </summary>
        ClsPhoneSystem cls = new ClsPhoneSystem();
        public About()
        {
            InitializeComponent();
        }


        #region Get_data_S
        string Aboutus()
        {
            return
            "<!DOCTYPE html><html itemscope='' itemtype='http://schema.org/WebPage'><head><meta http-equiv='content-type' content='text/html; charset=UTF-8'>" +
            "</head><body>" + "<div>" +
            "<p><h3><b>About us</b></h3></br/><font color=blue size=4><b>PHONG THỦY CẢI VẬN HOÀNG AN<br/>- Created by Lê Minh Phúc-2023 </b></font></p>" +
            "<p><font color=blue size=4><b>- Cell phone : 0900000000 </b></font></p>" +
            "<p><font color=blue size=4><b>- Email : contact@company.example </b></font></p>" +
            "<p><font color=blue size=4><b>- Copyright&copy;2014 - "+DateTime.Now.Year.ToString()+" Sample Software Co., Ltd </b></font></p>" +
            "<p><font color=blue size=4><b>- Address : Số 1-Đường Mẫu-Phường Mẫu-Quận Mẫu-Thành phố Mẫu </b></font></p>" +
            "<p><font color=blue size=4><b>- Hotline: 0900000000 </b></font></p>" +
            "<p><font color=blue size=4><b>- Email : contact@company.example </b></font></p>" +
            "<p><font color=blue size=4><b>- Website : https://www.company.example </b></font></p>"+
            "</div></body></html>";
        }   
        
        /// <summary>
        /// Runs on every appearance, so the file is rewritten each visit; the write must come
        /// before the read for the label to show current text.
        /// </summary>
        protected override void OnAppearing()
        {
            cls.WriteFile("About.txt", Aboutus());
            lbab.Text = "<br/><br/>"+cls.ReadFile("About.txt");
        }
        #endregion
        #region Page_Chang_S
        /// <summary>
        /// Each tap pushes a new page instance onto the modal stack with animation turned off.
        /// </summary>
        void HomeImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new MainPage(), false);
        }
        void ToolsImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Tools(), false);
        }
        void HelpImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Help(), false);
        }
        #endregion
    }
}
