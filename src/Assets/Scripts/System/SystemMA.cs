using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace System
{
    public static class SystemMA
    {
        public delegate void EditDel<T>(T value) where T : class;
        static int hash;

        public static bool IsNull(this object obj)
        {
            return obj == null;
        }
        public static bool IsNullStr(this string obj)
        {
            return obj == null || obj == string.Empty;
        }

        public static T NullDefault<T>(this T obj, T defaultValue)
        {
            return obj == null ? defaultValue : obj;
        }
        public static T NullDefault<T>(this T obj)
        {
            return NullDefault(obj, Activator.CreateInstance<T>());
        }

        public static string NullDefaultStr(this object value)
        {
            return NullDefault(value, (object)string.Empty).ToString();
        }
        public static string NullDefault(this string value)
        {
            return NullDefault(value, string.Empty);
        }
        public static bool? NullDefault(this bool? value)
        {
            return NullDefault(value, false);
        }
        public static byte? NullDefault(this byte? value)
        {
            return NullDefault(value, (byte)0);
        }
        public static short? NullDefault(this short? value)
        {
            return NullDefault(value, (short)0);
        }
        public static int? NullDefault(this int? value)
        {
            return NullDefault(value, 0);
        }
        public static long? NullDefault(this long? value)
        {
            return NullDefault(value, 0);
        }
        public static sbyte? NullDefault(this sbyte? value)
        {
            return NullDefault(value, (sbyte)0);
        }
        public static ushort? NullDefault(this ushort? value)
        {
            return NullDefault(value, (ushort)0);
        }
        public static uint? NullDefault(this uint? value)
        {
            return NullDefault(value, (uint)0);
        }
        public static ulong? NullDefault(this ulong? value)
        {
            return NullDefault(value, (ulong)0);
        }
        public static float? NullDefault(this float? value)
        {
            return NullDefault(value, (float)0);
        }
        public static decimal? NullDefault(this decimal? value)
        {
            return NullDefault(value, (decimal)0);
        }
        public static double? NullDefault(this double? value)
        {
            return NullDefault(value, (double)0);
        }

        public static string FileSafeName(this string name)
        {
            string[] splitted = name.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

            splitted = splitted[splitted.Length - 1].Split('.');

            string retorno = string.Empty;

            if (splitted.Length == 1)
                retorno = splitted[0];
            else
            {
                for (int i = 0; i < splitted.Length - 1; i++)
                {
                    retorno += splitted[i];
                    if (i != splitted.Length - 2)
                        retorno += '.';
                }
            }

            return retorno;
        }
        public static string FileTypeName(this string name)
        {
            string[] splitted = name.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

            splitted = splitted[splitted.Length - 1].Split('.');

            return splitted[splitted.Length - 1];
        }

        public static string DirectorySafeName(this string name)
        {
            string[] splitted = name.Split(new string[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

            return splitted[splitted.Length - 1];
        }

        public static void DirectoryCopy(this string sourceDirName, string destDirName, bool copySubDirs = true)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!Directory.Exists(destDirName))
                Directory.CreateDirectory(destDirName);

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, false);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }

        public static byte[] FileReadBuffer(this string path)
        {
            using (FileStream reader = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                byte[] buffer = new byte[reader.Length];

                reader.Read(buffer, 0, buffer.Length);
                return buffer;
            }
        }
        public static void FileWriteBuffer(this string path, byte[] buffer)
        {
            using (FileStream writer = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                writer.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary> Converter a <see cref="System.String"/> para array de <see cref="System.Byte"/>. Usar por padrão o encoding UTF8. </summary>
        public static byte[] StrToByteArrayMA(this string value)
        {
            return System.Text.Encoding.UTF8.GetBytes(value);
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.Boolean"/>. Quando não é possível usar o valor padrão <see cref="System.Boolean.FalseString"/> </summary>
        public static bool StrToBoolMA(this string value)
        {
            return NullDefaultStr(value).ToLower() == bool.TrueString.ToLower();
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.Byte"/>. Quando não é possível usar o valor padrão null </summary>
        public static byte? StrToByteMA(this string value)
        {
            byte retorno;
            if (byte.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.Int16"/> short. Quando não é possível usar o valor padrão null </summary>
        public static short? StrToShortMA(this string value)
        {
            short retorno;
            if (short.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.Int32"/> int. Quando não é possível usar o valor padrão null </summary>
        public static int? StrToIntMA(this string value)
        {
            int retorno;
            if (int.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.Int64"/> long. Quando não é possível usar o valor padrão null </summary>
        public static long? StrToLongMA(this string value)
        {
            long retorno;
            if (long.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.SByte"/>. Quando não é possível usar o valor padrão null </summary>
        public static sbyte? StrToSByteMA(this string value)
        {
            sbyte retorno;
            if (sbyte.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter uma <see cref="System.String"/> para <see cref="System.UInt16"/> ushort. Quando não é possível usar o valor padrão null </summary>
        public static ushort? StrToUShortMA(this string value)
        {
            ushort retorno;
            if (ushort.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter um <see cref="System.String"/> para <see cref="System.UInt32"/> uint. Quando não é possível usar o valor padrão null </summary>
        public static uint? StrToUIntMA(this string value)
        {
            uint retorno;
            if (uint.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }
        /// <summary> Converter um <see cref="System.String"/> para <see cref="System.UInt64"/> ulong. Quando não é possível usar o valor padrão null </summary>
        public static ulong? StrToULongMA(this string value)
        {
            ulong retorno;
            if (ulong.TryParse(NullDefault(value).Replace(".", string.Empty), out retorno))
                return retorno;
            else
                return null;
        }

        static string[] divideDecimalMA(this string value)
        {
            /*Split em casas decimais*/
            string[] splitComma = value.Split(',');
            string integerPart = NullDefault(splitComma[0].Replace(".", string.Empty));
            string fractionPart = splitComma.Length > 1 ? splitComma[1] : string.Empty;

            return new string[] { integerPart, fractionPart };
        }
        /*float - 32 bits*/
        /// <summary> Converter um <see cref="System.String"/> para <see cref="System.Single"/> float. Quando não é possível usar o valor padrão null </summary>
        public static float? StrToFloatMA(this string value)
        {
            string[] valores = divideDecimalMA(value);

            return valores[0].StrToLongMA() + (float?)(((valores[0].StartsWith("-") ? -1 : 1) * (valores[1].StrToLongMA()).NullDefault()) / Math.Pow(10, valores[1].Length));
        }
        /*decimal - 128 bits*/
        /// <summary> Converter um <see cref="System.String"/> para <see cref="System.Decimal"/> decimal. Quando não é possível usar o valor padrão null </summary>
        public static decimal? StrToDecimalMA(this string value)
        {
            string[] valores = divideDecimalMA(value);

            return valores[0].StrToLongMA() + (decimal?)(((valores[0].StartsWith("-") ? -1 : 1) * (valores[1].StrToLongMA()).NullDefault()) / Math.Pow(10, valores[1].Length));
        }
        /*double - 64 bits*/
        /// <summary> Converter um <see cref="System.String"/> para <see cref="System.Double"/> double. Quando não é possível usar o valor padrão null </summary>
        public static double? StrToDoubleMA(this string value)
        {
            string[] valores = divideDecimalMA(value);

            long? Base = valores[0].StrToLongMA();
            long? Sub = valores[1].StrToLongMA().NullDefault();

            return Base + (valores[0].StartsWith("-") ? -Sub : Sub) / Math.Pow(10, valores[1].Length);
        }

        /// <summary> Deixar SQL Seguro para tratar retorno null </summary>
        public static string SqlCaseNullMA(this string value)
        {
            return "(CASE WHEN (" + value + ") IS NULL THEN '' ELSE (" + value + ") END)";
        }
        public static string SqlConvertStringMA(this string value, int length = 50)
        {
            return value.SqlConvertMA("NVARCHAR(" + length + ")");
        }
        public static string SqlConvertDecimalMA(this string value, int length = 18, int places = 2)
        {
            return value.SqlConvertMA("DECIMAL(" + length + ", " + places + ")");
        }
        public static string SqlConvertMA(this string value, string type)
        {
            return "CONVERT(" + type + ", (" + value + "))";
        }

        public static T Edit<T>(this T value, Func<T, object> fnc) where T : class
        {
            fnc.Invoke(value);
            return value;
        }
        public static T Edit<T>(this T value, params Func<T, object>[] fncs) where T : class
        {
            foreach (Func<T, object> edit in fncs)
                edit.Invoke(value);
            return value;
        }
        public static T Edit<T>(this T value, params EditDel<T>[] fncs) where T : class
        {
            foreach (EditDel<T> edit in fncs)
                edit.Invoke(value);
            return value;
        }

        public static string Md5FromString(this string value)
        {
            byte[] encodedValue = new System.Text.UTF8Encoding().GetBytes(value);

            byte[] hash = ((System.Security.Cryptography.HashAlgorithm)System.Security.Cryptography.CryptoConfig.CreateFromName("MD5")).ComputeHash(encodedValue);
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
        /// <summary> Converter uma <see cref="System.Single"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static float FloatPlaces(this float value, int precision)
        {
            return (float)Math.Round(value, precision, MidpointRounding.AwayFromZero);
        }
        /// <summary> Converter uma <see cref="System.Decimal"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static decimal DecimalPlaces(this decimal value, int precision)
        {
            return Math.Round(value, precision, MidpointRounding.AwayFromZero);
        }
        /// <summary> Converter uma <see cref="System.Double"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static double DoublePlaces(this double value, int precision)
        {
            return Math.Round(value, precision, MidpointRounding.AwayFromZero);
        }
        /// <summary> Converter uma <see cref="System.Single"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static float FloatPlaces(this float? value, int precision)
        {
            return NullDefault(value).Value.FloatPlaces(precision);
        }
        /// <summary> Converter uma <see cref="System.Decimal"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static decimal DecimalPlaces(this decimal? value, int precision)
        {
            return NullDefault(value).Value.DecimalPlaces(precision);
        }
        /// <summary> Converter uma <see cref="System.Double"/> e deixar com apenas <paramref name="precision"/> casas decimais </summary>
        public static double DoublePlaces(this double? value, int precision)
        {
            return NullDefault(value).Value.DoublePlaces(precision);
        }

        /*byte - 8 bits*/
        /// <summary> Colocar os pontos . de 3 em 3 para byte </summary>
        public static string DivideByte(this byte value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para sbyte </summary>
        public static string DivideSByte(this sbyte value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para short</summary>
        public static string DivideShort(this short value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned short</summary>
        public static string DivideUShort(this ushort value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para int </summary>
        public static string DivideInt(this int value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned int</summary>
        public static string DivideUInt(this uint value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para long</summary>
        public static string DivideLong(this long value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned long</summary>
        public static string DivideULong(this ulong value)
        {
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para byte </summary>
        public static string DivideByte(this byte? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para sbyte </summary>
        public static string DivideSByte(this sbyte? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para short</summary>
        public static string DivideShort(this short? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned short</summary>
        public static string DivideUShort(this ushort? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para int </summary>
        public static string DivideInt(this int? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned int</summary>
        public static string DivideUInt(this uint? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para long</summary>
        public static string DivideLong(this long? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }
        /// <summary> Colocar os pontos . de 3 em 3 para unsigned long</summary>
        public static string DivideULong(this ulong? value)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat();
        }

        /// <summary> Colocar os pontos . de 3 em 3 para float </summary>
        public static string DivideFloat(this float value, int count = 2)
        {
            return value.ToString().DivideFloat(count);
        }
        /// <summary> Colocar os pontos . de 3 em 3 para decimal </summary>
        public static string DivideDecimal(this decimal value, int count = 2)
        {
            return value.ToString().DivideFloat(count);
        }
        /// <summary> Colocar os pontos . de 3 em 3 para double </summary>
        public static string DivideDouble(this double value, int count = 2)
        {
            return value.ToString().DivideFloat(count);
        }

        /// <summary> Colocar os pontos . de 3 em 3 para float </summary>
        public static string DivideFloat(this float? value, int count = 2)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat(count);
        }
        /// <summary> Colocar os pontos . de 3 em 3 para decimal </summary>
        public static string DivideDecimal(this decimal? value, int count = 2)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat(count);
        }
        /// <summary> Colocar os pontos . de 3 em 3 para double </summary>
        public static string DivideDouble(this double? value, int count = 2)
        {
            if (value.IsNull())
                return string.Empty;
            return value.ToString().DivideFloat(count);
        }

        /// <param name="data">Este valor deve conter notação em português Brasil.</param>
        /// <returns> Valor final 999.999,99</returns>
        public static string DivideFloat(this string data, int count = 2)
        {
            var splitValues = data.Split(new string[] { ",", "." }, StringSplitOptions.None);
            var value = splitValues[0];

            string valor = string.Empty;

            for (int i = 1, j = value.Length - 1; j >= 0; j--)
            {
                valor = value[j] + valor;
                if (i % 3 == 0 && j != 0 && !(j == 1 && value[0] == '-'))
                    valor = "." + valor;

                i++;
            }

            if (splitValues.Length == 1)
                return valor;

            return valor + "," + (count > splitValues[1].Length ? splitValues[1] : splitValues[1].Substring(0, count));
        }

        public static string UpperFirstChar(this string value, bool trim = false)
        {
            if (value.IsNullStr())
                return string.Empty;
            else if (trim)
                value = value.Trim();

            if (value.Length == 0)
                return string.Empty;

            return value.Substring(0, 1).ToUpper() + (value.Length > 1 ? value.Substring(1) : string.Empty);
        }
        public static string UpperWords(this string value, bool trim = false)
        {
            if (value.IsNullStr())
                return string.Empty;
            else if (trim)
                value = value.Trim();

            return System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
        }
        public static string ClearPath(this string value)
        {
            bool lanPath = value.StartsWith("\\\\");

            value = value.Replace("/", "\\");
            while (value.Contains("\\\\"))
                value = value.Replace("\\\\", "\\");

            if (lanPath)
                value = "\\" + value;

            return value;
        }

        public static string BoolToStr(this bool value)
        {
            return value ? "true" : "false";
        }

        public static byte[] ObjectToByteArray(this object obj)
        {
            var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                binaryFormatter.Serialize(ms, obj);
                return ms.ToArray();
            }
        }
        public static object ByteArrayToObject(this byte[] buffer)
        {
            using (var ms = new MemoryStream())
            {
                var binaryFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                ms.Write(buffer, 0, buffer.Length);
                ms.Seek(0, SeekOrigin.Begin);
                return binaryFormatter.Deserialize(ms);
            }
        }

        public static T ByteArrayToObject<T>(this byte[] buffer)
        {
            return (T)buffer.ByteArrayToObject();
        }
    }
}
