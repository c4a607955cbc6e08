/*
 * Builds a tools page that converts dates between the solar calendar and the lunar calendar, shows
 * the solar term for a chosen date and time, and counts the days between two dates, all through a
 * shared ClsCalendar instance. Picker events recompute the affected label or picker, and image
 * buttons open other pages modally. A repeating one-second timer starts in the constructor.
 */
using System;
using System.ComponentModel;
using Xamarin.Forms;

namespace Luangiaitutru
{
    public partial class Tools : ContentPage
    {
        ClsCalendar cld = new ClsCalendar();
        bool ok;
        string state = "";
        public Tools()
        {
            InitializeComponent();
            Device.StartTimer(TimeSpan.FromSeconds(1), OnTimerTick);
        }

        /// <summary>
        /// Returning true keeps the Device timer repeating. ok is only ever set to true here,
        /// whenever state is empty.
        /// </summary>
        bool OnTimerTick()
        {
            if (state=="")
            {
                ok = true;
            }
            
            return ok;
        }

        /// <summary>
        /// Scans hours 1 to 23 with minute and second 59 and keeps the first hour that Getstarttk
        /// accepts, or 0 if none does. It then scans minutes and seconds at that hour and writes
        /// the GetTietkhi text into tk. The HH argument is not read.
        /// </summary>
        void Gettk(int dd, int MM, int yyyy, int HH = 23, int mn = 59)
        {
            int kk = 0, ss = 0, i =0;

            for (int h = 1; h <24; h++)
            {
                if (cld.Getstarttk(dd, MM, yyyy, h, 59, 59, 7) == true)
                {
                    kk = h;
                    break;
                }
            }

            for (int j = 0; j < 60; j++)
            {
                if (cld.Getstarttk(dd, MM, yyyy, kk, j, 59, 7) == true)
                {
                    mn = j;
                    break;
                }
            }
            // This scan passes ss, which is still 0, as the minute, and the final call does the
            // same.
            for (int k = 0; k < 60; k++)
            {
                if (cld.Getstarttk(dd, MM, yyyy, kk, ss, k, 7) == true)
                {
                    i = k;
                    break;
                }
            }
            tk.Text = cld.GetTietkhi(dd, MM, yyyy, kk, ss, i, 7);
        }

        void ShowTietkhi(int dd, int MM, int yyyy, int HH = 23, int mn = 59)
        {
            int giay = 0;
            // Scans seconds 0 to 59 at the chosen hour and minute and keeps the first one
            // Getstarttk accepts; if none matches, giay stays 0.
            for (int k = 0; k < 60; k++)
            {
                if (cld.Getstarttk(dd, MM, yyyy, HH, mn, k, 7) == true)
                {
                    giay= k;
                    break;
                }
            }
            tk.Text = cld.GetTietkhi(dd, MM,yyyy, HH, mn, giay, 7);
        }

        protected override void OnAppearing()
        {
            // dl is checked just before it is tested, so the conversion below always runs on
            // appearing.
            dl.IsChecked= true;
            // Seeds the time picker with the current clock time, so the first solar-term lookup
            // uses the present hour and minute.
            gio.Time=DateTime.Now.TimeOfDay;
            if (dl.IsChecked == true)
            {
                int[] a1 = cld.SolarLunar(dateDL.Date.Day, dateDL.Date.Month, dateDL.Date.Year);
                // SolarLunar returns year, month, day, while Lunar2Solar below returns day, month,
                // year, so the two index their arrays in opposite orders.
                dateAL.Date = new DateTime(a1[0], a1[1], a1[2]);
                ShowTietkhi(dateDL1.Date.Day, dateDL1.Date.Month, dateDL1.Date.Year, gio.Time.Hours, gio.Time.Minutes);
            }
            Total.Text = "";
            // Gives the signed whole-day difference, which is negative if dateDL3 is earlier. For
            // example, 1 Jan to 11 Jan gives 10.
            Total.Text = "Số ngày: " + dateDL3.Date.Subtract(dateDL2.Date).Days;
            
        }
        void OnDateSelected(object sender, DateChangedEventArgs args)
        {
            if (dl.IsChecked == true)
            {
                int[] a1 = cld.SolarLunar(dateDL.Date.Day, dateDL.Date.Month, dateDL.Date.Year);
                dateAL.Date = new DateTime(a1[0], a1[1], a1[2]);
            }
            // Runs whether or not dl is checked, so the solar-term label is refreshed on every
            // date change.
            ShowTietkhi(dateDL1.Date.Day, dateDL1.Date.Month, dateDL1.Date.Year, gio.Time.Hours, gio.Time.Minutes);
        }

        void OnLunarDateSelected(object sender, DateChangedEventArgs args)
        {
            if(al.IsChecked==true)
            {
                int[] solar = cld.Lunar2Solar(dateAL.Date.Day, dateAL.Date.Month, dateAL.Date.Year);
                // Lunar2Solar returns day, month, year, hence index 2 is the year.
                dateDL.Date = new DateTime(solar[2], solar[1], solar[0]);
            }
        }
        void OnCountDateSelected(object sender, DateChangedEventArgs args)
        {
            Total.Text = "";
            Total.Text = "Số ngày: " + dateDL3.Date.Subtract(dateDL2.Date).Days;
        }

        void OnSolarCheckedChanged(object sender, CheckedChangedEventArgs e)
        {

        }

        void OnLunarCheckedChanged(object sender, CheckedChangedEventArgs e)
        {

        }

        /// <summary>
        /// PropertyChanged fires for every property of the picker, not just Time, so the lookup may
        /// repeat with unchanged values.
        /// </summary>
        void OnTimePickerPropertyChanged(System.Object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            ShowTietkhi(dateDL1.Date.Day, dateDL1.Date.Month, dateDL1.Date.Year, gio.Time.Hours, gio.Time.Minutes);
        }

        void HomeImageButtonClicked(object sender, EventArgs e)
        {
            // Each click pushes a new page instance onto the modal stack without animation.
            Navigation.PushModalAsync(new MainPage(), false);
        }
        void AboutImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new About(), false);
        }

        void HelpImageButtonClicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new Help(), false);
        }
    }
}
