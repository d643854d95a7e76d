/*
 * Strips diacritics from text in two ways. Both decompose the text to Unicode form D, drop the
 * combining marks, and then map đ and Đ, which have no decomposition, to d and D.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace SCADA.Infrastructure.Utils
{
    public static class ConvertToUnsign
    {
        // convert method 2
        public static string convertToUnSign2(string s)
        {
            string stFormD = s.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();
            for (int ich = 0; ich < stFormD.Length; ich++)
            {
                UnicodeCategory uc = Char.GetUnicodeCategory(stFormD[ich]);
                if (uc != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(stFormD[ich]);
                }
            }
            sb = sb.Replace('Đ', 'D');
            sb = sb.Replace('đ', 'd');
            // The text is returned in form D rather than in composed form.
            return (sb.ToString().Normalize(NormalizationForm.FormD));
        }

        // convert method 3
        public static string convertToUnSign3(string s)
        {
            // This removes only the U+0300 to U+036F block, while convertToUnSign2 removes every
            // non-spacing mark.
            Regex regex = new Regex("\\p{IsCombiningDiacriticalMarks}+");
            return regex.Replace(s.Normalize(NormalizationForm.FormD), String.Empty).Replace('\u0111', 'd').Replace('\u0110', 'D');
        }
    }
}
