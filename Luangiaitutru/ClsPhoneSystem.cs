/*
 * Keeps small text files in the app's local application data folder and derives a device string
 * from Xamarin.Essentials device info. Writereg stores once, in Treg1.txt, the hash of that device
 * string with "1" appended. Writekey then copies Treg1.txt into reg1.txt once, so Writereg must
 * run first or reg1.txt receives the text "Null". Getkey reports whether reg1.txt exists and
 * Deletekey removes it. Writedat records the current short date in tmp1.txt only the first time,
 * and Getdate reads it back.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using Xamarin.Forms;
using Xamarin.Essentials;

namespace Luangiaitutru
{
    public class ClsPhoneSystem
    {
        public string getdevice()
        {
            // Idiom is appended in its string form, e.g. the device name followed by "Phone".
            string phonedevice = DeviceInfo.Name + DeviceInfo.Idiom;
            return phonedevice;
        }

        public void WriteFile(string filename, string text)
        {
            var file = filename;
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), file);
            // Overwrites any existing file with the same name.
            System.IO.File.WriteAllText(filePath, text);
        }

        public string ReadFile(string filename)
        {
            var file = filename;
            string text = "";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), file);
            if (System.IO.File.Exists(filePath))
            {
                text = System.IO.File.ReadAllText(filePath);
            }
            else
            {
                // A missing file yields the literal text "Null", not a null reference, so callers
                // must compare against that string.
                text = "Null";
            }
            return text;
        }

        public bool Getkey()
        {
            string regkey = "reg1.txt";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), regkey);
            if (System.IO.File.Exists(filePath))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public void Deletekey()
        {
            string regkey = "reg1.txt";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), regkey);
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
        }
        public void Writedat()
        {
            string temp1 = "tmp1.txt";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), temp1);
            string yourdate = System.DateTime.Now.ToShortDateString();
            // Only the first call stores a date; later calls keep the original, which is formatted
            // by the current culture's short date pattern.
            if (!System.IO.File.Exists(filePath))
            {
                WriteFile(temp1, yourdate);
            }
        }
        public string Getdate()
        {
            string yourdate = "";
            string temp1 = "tmp1.txt";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), temp1);
            if (System.IO.File.Exists(filePath))
            {
                yourdate = ReadFile(temp1);

            }
            else
            {
                yourdate = "Null";
            }
            return yourdate;
        }
        public void Writekey()
        {
            string regkey = "reg1.txt";
            var filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), regkey);
            if (!System.IO.File.Exists(filePath))
            {
                // If Treg1.txt is absent, ReadFile returns "Null" and that text becomes reg1.txt's
                // content.
                WriteFile(regkey, ReadFile("Treg1.txt"));
            }
        }
        public void Writereg()
        {
            string regfile = "Treg1.txt";
            var regfile1 = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), regfile);
            // The String.GetHashCode of the device text, as decimal, plus a trailing "1"; e.g. a
            // hash of -12345 gives "-123451".
            string regline = getdevice().GetHashCode().ToString() + "1";
            if (!System.IO.File.Exists(regfile1))
            {
                WriteFile(regfile, regline);
            }
        }
    }
}
