using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Models.Objects
{
    /// <summary>
    /// WebMA sınıfı
    /// Webden veri alır.
    /// </summary>
    public static class WebMA
    {
        /// <summary>
        /// Statik url
        /// </summary>
        public static string StaticUrl = "http://www.stats-host.example/LaunchpadMA_Istatistik/";

        /// <summary>
        /// Bağlantı açık mı?
        /// </summary>
        public static bool ConnectionEnable = true;

        /// <summary>
        /// Yazıyı runlar
        /// </summary>
        /// <param name="url">Adres</param>
        /// <param name="nameAndParam">Parametreler name:param</param>
        /// <returns></returns>
        public static void Run(string url, params string[] nameAndParam)
        {
            getStr(url, nameAndParam);
        }

        /// <summary>
        /// Webdeki veriyi alır.
        /// </summary>
        /// <param name="url">Adres</param>
        /// <param name="nameAndParam">Parametreler name,param</param>
        /// <returns></returns>
        public static String String(string url, params string[] nameAndParam)
        {
            return getStr(url, nameAndParam);
        }

        /// <summary>
        /// Boolean alır.
        /// </summary>
        /// <param name="url">Adres</param>
        /// <param name="nameAndParam">Parametreler name,param</param>
        /// <returns></returns>
        public static Boolean Boolean(string url, params string[] nameAndParam)
        {
            return Convert.ToBoolean(getStr(url, nameAndParam));
        }

        /// <summary>
        /// Metin değerini verir.
        /// </summary>
        /// <param name="url">Adres</param>
        /// <param name="nameAndParam">Parametreler name,param</param>
        /// <returns></returns>
        private static string getStr(string url, string[] nameAndParam)
        {
            try
            {
                var www = new WWW(url + NameAndParam(nameAndParam));
                var waitCount = 0;
                while (!www.isDone)
                {
                    waitCount++;
                    if (waitCount == 2)
                    {
                        ConnectionEnable = false;
                        return string.Empty;
                    }
                    System.Threading.Thread.Sleep(1000);
                }

                ConnectionEnable = !SystemMA.IsNullStr(www.text);
                return www.text;
            }
            catch
            {
                ConnectionEnable = false;
                return string.Empty;
            }
        }

        /// <summary>
        /// String a göre array döndürür.
        /// </summary>
        /// <param name="url">Adres</param>
        /// <param name="nameAndParam">Parametreler name,param</param>
        /// <returns></returns>
        public static string[] StringArray(string url, params string[] nameAndParam)
        {
            return getStr(url, nameAndParam).Split('~');
        }

        /// <summary>
        /// Parametreleri sorgu metnine çevirir.
        /// </summary>
        /// <param name="nameAndParam"></param>
        /// <returns></returns>
        public static string NameAndParam(params string[] nameAndParam)
        {
            if (nameAndParam.Length == 0)
                return string.Empty;

            var pairs = new List<string>();
            for (int i = 0; i < nameAndParam.Length; i += 2)
            {
                pairs.Add(nameAndParam[i] + "=" + nameAndParam[i + 1]);
            }
            return "?" + string.Join("&", pairs.ToArray());
        }
    }
}
