/*
 * Implements a byte cipher built on a 256-entry substitution table. CryptoBuffer maps each byte
 * through the table by Value1. It splits the result into largeCount parts that sum back to it,
 * adds addValue to every part and maps each part through the table again. DecryptoBuffer runs the
 * same steps backwards, so both sides need the same table, largeCount and addValue.
 * CreateCertificateRandom builds a random permutation table, and CertificateToCode renders a table
 * as C# initializer text. The message and object helpers wrap the byte functions with
 * ObjectToByteArray and ByteArrayToObject, and strings are additionally carried as Base64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
namespace CryptoMA
{
    /// <summary>
    /// One table row: encryption looks a byte up by Value1 and emits Value2, and decryption looks
    /// up by Value2 and emits Value1.
    /// </summary>
    public class CryptoCertificateByteMA
    {
        public CryptoCertificateByteMA(byte val1, byte val2)
        {
            Value1 = val1;
            Value2 = val2;
        }

        public byte Value1;
        public byte Value2;
    }

    public static class CryptoDataMA
    {
        /// <summary>
        /// A single generator instance is shared by every NextRandom call.
        /// </summary>
        static RNGCryptoServiceProvider rndm = new RNGCryptoServiceProvider();

        /// <summary>
        /// Returns a value in [minValue, maxValue) by taking a random 32-bit unsigned value modulo
        /// the range width; an empty or inverted range returns minValue, which CryptoBuffer relies
        /// on when quotient is 0.
        /// </summary>
        static int NextRandom(int minValue, int maxValue)
        {
            if (maxValue <= minValue) return minValue;

            byte[] buffer = new byte[4];
            rndm.GetBytes(buffer);
            uint value = BitConverter.ToUInt32(buffer, 0);
            return minValue + (int)(value % (uint)(maxValue - minValue));
        }

        public static CryptoCertificateByteMA[] CreateCertificateRandom()
        {
            List<CryptoCertificateByteMA> new_item = new List<CryptoCertificateByteMA>();

            // 256 iterations give Value1 the values 0 to 255 in order.
            for (int i = 0; i <= 255; i++)
            {
                byte rndmByte = 0;
                // Redraws until Value2 is unused, so the Value2 values are distinct and the table
                // is a permutation; later rows need more draws, the last one about 256 on average.
                do
                {
                    rndmByte = (byte)NextRandom(0, 256);
                }
                while (new_item.Any(o => o.Value2 == rndmByte));
                new_item.Add(new CryptoCertificateByteMA((byte)i, rndmByte));
            }
            return new_item.ToArray();
        }

        public static string CertificateToCode(this CryptoCertificateByteMA[] array)
        {
            // A trailing (0,0) row is appended, but lookups use FirstOrDefault, which stops at the
            // first match, so that row is never reached when all 256 values are present.
            return "\r\n#region Certificate Array\r\nnew CryptoCertificateByteMA[]\r\n{\r\n"
                + string.Join("," + Environment.NewLine, array.Select(o => "  new CryptoCertificateByteMA(" + o.Value1 + ", " + o.Value2 + ")").ToArray())
                + ",\r\n    new CryptoCertificateByteMA(0, 0)\r\n}" 
                + "\r\n#endregion\r\n";
        }
        public static string CertificateToCode()
        {
            return CertificateToCode(CreateCertificateRandom());
        }

        // Placeholder substitution table.
        public static CryptoCertificateByteMA[] Certificate1 = Enumerable.Range(0, 256)
            .Select(i => new CryptoCertificateByteMA((byte)i, (byte)i))
            .Concat(new CryptoCertificateByteMA[] { new CryptoCertificateByteMA(0, 0) })
            .ToArray();

        public static byte[] DecryptoBuffer(this byte[] value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            // Every input byte must occur as a Value2 in datas; otherwise FirstOrDefault yields
            // null and reading Value1 throws.
            value = value.Select(o => datas.FirstOrDefault(a => a.Value2 == o).Value1).ToArray();

            List<byte> list = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                // Byte subtraction wraps modulo 256, undoing the wrapped addition in CryptoBuffer.
                list.Add((byte)(value[i] - addValue));
            }

            List<byte> list2 = new List<byte>();
            int total = 0;
            // Sums each run of largeCount parts and keeps the low byte, so output length is input
            // length divided by largeCount and a trailing incomplete group is dropped.
            for (int i = 0; i < list.Count; i++)
            {
                total += list[i];

                if ((i + 1) % largeCount == 0)
                {
                    list2.Add((byte)total);
                    total = 0;
                }
            }

            // This reverse lookup undoes the first forward mapping in CryptoBuffer.
            list2 = list2.Select(o => datas.FirstOrDefault(a => a.Value2 == o).Value1).ToList();

            return list2.ToArray();
        }

        public static byte[] CryptoBuffer(this byte[] value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            value = value.Select(o => datas.FirstOrDefault(a => a.Value1 == o).Value2).ToArray();

            List<byte> list = new List<byte>();

            for (int i = 0; i < value.Length; i++)
            {
                byte val = value[i];

                // Example: val 10 with largeCount 3 gives quotient 3 and remainder 1; draws 1 and
                // 0 give parts 2 and 3, and the last part is 3+1+1 = 5, so 2+3+5 = 10. largeCount
                // must be at least 1, because 0 throws here.
                int quotient = val / largeCount;
                int remainder = val % largeCount;

                List<byte> lst2 = new List<byte>();
                int total = 0;
                for (int ii = 0; ii < largeCount; ii++)
                {
                    if (ii + 1 == largeCount)
                        lst2.Add((byte)(quotient + total + remainder));
                    else
                    {
                        // The draw lies in [0, quotient), so each part stays non-negative, and the
                        // last part adds back everything removed, so no part exceeds val.
                        byte rndmByte = (byte)NextRandom(0, quotient);
                        lst2.Add((byte)(quotient - rndmByte));
                        total += rndmByte;
                    }
                }

                list.AddRange(lst2);
            }

            for (int i = 0; i < list.Count; i++)
            {
                // Addition wraps modulo 256.
                list[i] = (byte)(list[i] + addValue);
            }

            // The output holds largeCount bytes for every input byte.
            list = list.Select(o => datas.FirstOrDefault(a => a.Value1 == o).Value2).ToList();

            return list.ToArray();
        }

        public static string DecryptoMessage(this string value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            // Expects Base64 text produced by CryptoMessage with the same table, largeCount and
            // addValue.
            return Convert.FromBase64String(value).DecryptoBuffer(largeCount, addValue, datas).ByteArrayToObject<string>();
        }

        public static T DecryptoObject<T>(this byte[] value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            return value.DecryptoBuffer(largeCount, addValue, datas).ByteArrayToObject<T>();
        }

        public static string CryptoMessage(this string value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            return Convert.ToBase64String(value.ObjectToByteArray().CryptoBuffer(largeCount, addValue, datas));
        }

        public static byte[] CryptoObject<T>(this T value, int largeCount, byte addValue, CryptoCertificateByteMA[] datas)
        {
            return value.ObjectToByteArray().CryptoBuffer(largeCount, addValue, datas);
        }
    }

    public class CryptoCertificateMA
    {
        public CryptoCertificateMA(byte char_, params char[] chars) 
        {
            Char = char_;

            var list = chars.ToList();
            Chars = list;
        }

        internal char Char_ { get { return (char)Char; } }
        public byte Char;
        public List<char> Chars = new List<char>();
    }
}
