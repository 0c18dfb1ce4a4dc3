using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProcessCommander
{
    /// <summary>
    /// Informace o bajtech
    /// </summary>
    public class Bytes : IComparable, IComparable<Bytes>
    {
        /// <summary>
        /// Vypočítá zda je znak číslice 0-9
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static bool IsNumber(string str)
        {
            // Called with one character at a time, so only the digits 0-9 pass.
            int value = 0;
            return int.TryParse(str, out value);
        }

        /// <summary>
        /// Očistí vstupní řetězec pro úspěšný převod na číslo
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string Clean(string val)
        {
            // Keeps only the digit characters, in their order. Input with no digits gives an empty string.
            List<Char> chars = new List<char>();
            for (int i = 0; i < val.Length; i++)
            {
                if (Bytes.IsNumber(val[i].ToString()))
                {
                    chars.Add(val[i]);
                }
            }
            if (chars.Count > 0)
            {
                return new string(chars.ToArray());
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Naformátuje vstupní řetězec - př. FormatValue(2, " ", "14555246") => 14 55 52 46
        /// </summary>
        /// <param name="spaces">Počet mezer, mezi daty</param>
        /// <param name="separator">Oddělovač, většinou mezera - " " prázdný řetězec nebo vlastní text</param>
        /// <param name="val">Daný počet bajtů</param>
        /// <returns></returns>
        public static string FormatValue(int spaces, string separator, long val)
        {
            // Groups digits from the right. For example, with spaces 3 and val 1234567: 7 digits
            // make 2 full groups ("234", "567") and a head "1", giving "1 234 567".
            string result = val.ToString();
            if (result.Length > spaces)
            {
                int groupCount = result.Length / spaces;
                int start = result.Length;
                string end = string.Empty;
                for (int i = 0; i < groupCount; i++)
                {
                    end = separator + result.Substring(start - spaces, spaces) + end;
                    start = start - spaces;
                }
                // When the length divides evenly, the head is empty and the leading separator is
                // removed by Trim. For example, 123456 gives " 123 456", which becomes "123 456".
                return (result.Substring(0, result.Length % spaces) + end).Trim();
            }
            else
            {
                return result.Trim();
            }
        }

        private long bytes = 0L;

        #region [== Konstruktory a operátory ==]

        /// <summary>
        /// Vytvoří objekt bajty
        /// </summary>
        /// <param name="bytes">Předdefinované hodnoty</param>
        public Bytes(long bytes)
        {
            this.bytes = bytes;
        }
        /// <summary>
        /// Vytvoří objekt bajty s předdefinovanou hodnotou 0
        /// </summary>
        public Bytes()
        {
            this.bytes = 0;
        }
        /// <summary>
        /// Sečte dva objekty
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static Bytes operator +(Bytes b1, Bytes b2)
        {
            return new Bytes(b1.B + b2.B);
        }
        /// <summary>
        /// Odečte dva objekty 
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static Bytes operator -(Bytes b1, Bytes b2)
        {
            // Subtraction is clamped, so the result is never negative: a smaller minus a larger
            // value gives 0.
            if (b1.B > b2.B)
                return new Bytes(b1.B - b2.B);
            return new Bytes();
        }
        public override string ToString()
        {
            return this.B.ToString();
        }
        /// <summary>
        /// Equality and the hash are both based only on B, so equal objects hash the same.
        /// </summary>
        public override bool Equals(object obj)
        {
            Bytes b = obj as Bytes;
            if (b == null)
                return false;
            return b.B.Equals(this.B);
        }
        public override int GetHashCode()
        {
            return this.B.GetHashCode();
        }


        #endregion

        #region [== Metody ==]

        /// <summary>
        /// Naformátuje specifikovanou hodnotu - př. FormatValue("14555246") => 14 555 246
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string FormatValue(long val)
        {
            return Bytes.FormatValue(3, " ", val);
        }
        #endregion

        #region [== Accessors ==]

        /// <summary>
        /// Bajtů
        /// </summary>
        public long B
        {
            get { return this.bytes; }
            set { this.bytes = value; }
        }
        /// <summary>
        /// Kilobajtů
        /// </summary>
        public long kB
        {
            // Integer division rounds down: 1535 bytes reads as 1 kB. The setters multiply, so a
            // value written as kB, MB or GB is stored exactly in bytes.
            get { return this.bytes / 1024; }
            set { this.bytes = value * 1024; }
        }
        /// <summary>
        /// Megabajtů
        /// </summary>
        public long MB
        {
            get { return this.kB / 1024; }
            set { this.kB = value * 1024; }
        }
        /// <summary>
        /// Gigabajtů
        /// </summary>
        public long GB
        {
            get { return this.MB / 1024; }
            set { this.MB = value * 1024; }
        }

        #endregion

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Throws if obj is null or is not a Bytes.
            return this.B.CompareTo(((Bytes)obj).B);
        }

        #endregion

        #region IComparable<Bytes> Members

        public int CompareTo(Bytes other)
        {
            return this.B.CompareTo(other.B);
        }

        #endregion
    }
}
