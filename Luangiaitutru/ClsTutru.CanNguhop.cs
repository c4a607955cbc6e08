/*
 * Checks the input text for five fixed pairs of names and returns the sentence for a matched pair,
 * or an empty string when none appears.
 */
using System;
using Forms9Patch;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Luangiaitutru;

namespace Luangiaitutru

{
  public partial class ClsTutru
  {



    public string GetCanNguhop(string DanhsachCan)
    {
      // Later matches overwrite earlier ones, so input holding Giáp, Kỷ, Mậu and Quý returns the
      // Mậu and Quý sentence.
      string KetqNguhop = "";
      // A null input makes Contains throw, and the empty catch then returns "".
      try
      {
        // Contains matches substrings, so the names need no separators and may appear in any
        // order.
        if (DanhsachCan.Contains("Giáp") == true && DanhsachCan.Contains("Kỷ") == true)
        {
          KetqNguhop = "Giáp và Kỷ hợp hóa Thổ";
        }
        if (DanhsachCan.Contains("Ất") == true && DanhsachCan.Contains("Canh") == true)
        {
          KetqNguhop = "Ất và Canh hợp hóa Kim";
        }
        if (DanhsachCan.Contains("Bính") == true && DanhsachCan.Contains("Tân") == true)
        {
          KetqNguhop = "Bính và Tân hợp hóa Thủy";
        }
        if (DanhsachCan.Contains("Đinh") == true && DanhsachCan.Contains("Nhâm") == true)
        {
          KetqNguhop = "Đinh và Nhâm hợp hóa Mộc";
        }

        if (DanhsachCan.Contains("Mậu") == true && DanhsachCan.Contains("Quý") == true)
        {
          KetqNguhop = "Mậu và Quý hợp hóa Hỏa";
        }
      }
      catch (Exception ex)
      {
      }
      return KetqNguhop;
    }

  }
}
