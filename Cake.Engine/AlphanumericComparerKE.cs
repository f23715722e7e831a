/*
 * Compares two objects by their ToString text, one character at a time and ignoring case, except
 * that facing runs of digits compare as whole numbers. A null object counts as the empty string.
 */
using System;
using System.Collections;

namespace Cake.Engine
{
    /// <summary>
    /// Orders elements by their text, taking runs of digits as numbers ("Term 2" before "Term 10").
    /// </summary>
    public class AlphanumericComparerKE : IComparer
    {
        public int Compare(object x, object y)
        {
            string a = x == null ? string.Empty : x.ToString();
            string b = y == null ? string.Empty : y.ToString();
            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int startA = i, startB = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    // Leading zeros are dropped, so "007" and "7" compare equal. The longer
                    // remaining run is the larger number, and no numeric parse is needed. Example:
                    // "2" against "10" gives lengths 1 and 2, so "Term 2" sorts first.
                    string numberA = a.Substring(startA, i - startA).TrimStart('0');
                    string numberB = b.Substring(startB, j - startB).TrimStart('0');
                    int result = numberA.Length != numberB.Length
                        ? numberA.Length.CompareTo(numberB.Length)
                        : string.CompareOrdinal(numberA, numberB);
                    if (result != 0)
                    {
                        return result;
                    }
                }
                else
                {
                    int result = string.Compare(a[i].ToString(), b[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0)
                    {
                        return result;
                    }
                    i++;
                    j++;
                }
            }
            // When one text runs out, the one with more characters left is larger: "abc" against
            // "abcd" ends with 0 against 1, giving -1.
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }
}
