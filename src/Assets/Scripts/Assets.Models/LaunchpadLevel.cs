using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scenes.Panel.Scripts;
using CryptoMA;
using UnityEngine;

namespace Assets.Models
{
    /// <summary>
    /// LaunchpadLevel sınıfı.
    /// Bir şarkının notaları, skoru ve kayıtlı en iyi skoru.
    /// </summary>
    public class LaunchpadLevel
    {
        #region Public Field

        /// <summary>
        /// Notanın iki yanında butonun yandığı ve tıklamanın sayıldığı milisaniye
        /// </summary>
        public const int TimeClick = 300;

        /// <summary>
        /// Kombonun gösterildiği ve skorun Combo / 5 arttığı en az kombo
        /// </summary>
        public const int ComboMin = 5;

        /// <summary>
        /// Tıklama resminin kaldığı milisaniye
        /// </summary>
        public const int ClearClick = 200;

        /// <summary>
        /// "Level Success" yazısının büyüdüğü milisaniye
        /// </summary>
        public const int EndTime = 3000;

        /// <summary>
        /// Şarkının adı
        /// </summary>
        public string LevelName;

        /// <summary>
        /// Skor
        /// </summary>
        public int ScoreCount;

        /// <summary>
        /// Kaçırılan nota sayısı
        /// </summary>
        public int NegCount;

        /// <summary>
        /// Kombo
        /// </summary>
        public int Combo;

        /// <summary>
        /// Levelin saatinin başladığı an
        /// </summary>
        public DateTime StartTime = DateTime.Now;

        /// <summary>
        /// Çalınacak notalar, en geç nota başta
        /// </summary>
        public List<LaunchpadLevelItem> Items
        {
            get { return items; }
            set { items = value.OrderByDescending(o => o.MilliSecond).ToList(); }
        }

        /// <summary>
        /// Aynı notaları tutan yeni liste
        /// </summary>
        public List<LaunchpadLevelItem> ItemsClone
        {
            get { return new List<LaunchpadLevelItem>(items); }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Skor şifresinin parça sayısı
        /// </summary>
        private const int CryptoLargeCount = 4;

        /// <summary>
        /// Skor şifresinin ekleme değeri
        /// </summary>
        private const byte CryptoAddValue = 77;

        /// <summary>
        /// Notalar
        /// </summary>
        private List<LaunchpadLevelItem> items = new List<LaunchpadLevelItem>();

        /// <summary>
        /// Bu levelin en iyi skor dosyası
        /// </summary>
        private string BestScorePath
        {
            get { return Path.Combine(Application.persistentDataPath, GetType().Name + ".score"); }
        }

        #endregion

        /// <summary>
        /// Level numarasının verisini verir, level yoksa null.
        /// </summary>
        /// <param name="level">Level numarası</param>
        /// <returns></returns>
        public static LaunchpadLevel GetLevel(int level)
        {
            switch (level)
            {
                case 1: return LaunchpadLevel1.Level;
                case 2: return LaunchpadLevel2.Level;
                case 3: return LaunchpadLevel3.Level;
                case 4: return LaunchpadLevel4.Level;
                case 5: return LaunchpadLevel5.Level;
                case 6: return LaunchpadLevel6.Level;
                case 7: return LaunchpadLevel7.Level;
                case 8: return LaunchpadLevel8.Level;
                case 9: return LaunchpadLevel9.Level;
                case 10: return LaunchpadLevel10.Level;
                case 11: return LaunchpadLevel11.Level;
                default: return null;
            }
        }

        /// <summary>
        /// Leveli aynı nesnede başa alır: bütün notalar tıklanmamış, sayılar sıfır, saat şimdi.
        /// </summary>
        /// <param name="level">Level numarası</param>
        public static void ClearLevel(int level)
        {
            var data = GetLevel(level);
            if (data == null)
                return;

            data.Items = ((LaunchpadLevel)Activator.CreateInstance(data.GetType())).Items;
            data.ScoreCount = 0;
            data.NegCount = 0;
            data.Combo = 0;
            data.StartTime = DateTime.Now;
        }

        /// <summary>
        /// Tekrarları çıkarır: aynı butonun TimeClick milisaniye öncesinde kalan bir notası varsa nota atılır.
        /// </summary>
        /// <param name="items">Notalar</param>
        /// <returns>Tekrarsız notalar</returns>
        protected static List<LaunchpadLevelItem> ClearRepeat(List<LaunchpadLevelItem> items)
        {
            var result = new List<LaunchpadLevelItem>();
            foreach (var item in items.OrderBy(o => o.MilliSecond))
            {
                if (!result.Any(o => o.Button.Name == item.Button.Name && item.MilliSecond - o.MilliSecond <= TimeClick))
                    result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Bu levelin kayıtlı en iyi skorunu okur, kayıt yoksa 0.
        /// </summary>
        /// <returns></returns>
        public int ReadBestScore()
        {
            if (!File.Exists(BestScorePath))
                return 0;

            return BestScorePath.FileReadBuffer().DecryptoObject<int>(CryptoLargeCount, CryptoAddValue, CryptoDataMA.Certificate1);
        }

        /// <summary>
        /// Skoru en iyi skor olarak şifreli kaydeder.
        /// </summary>
        /// <param name="control">true ise yalnız kayıtlı skoru geçtiğinde kaydeder</param>
        public void WriteBestScore(bool control)
        {
            if (control && ScoreCount <= ReadBestScore())
                return;

            BestScorePath.FileWriteBuffer(ScoreCount.CryptoObject(CryptoLargeCount, CryptoAddValue, CryptoDataMA.Certificate1));
        }

        /// <summary>
        /// Eğitim bu cihazda açıldı mı? İlk çağrı false verir ve bunu kaydeder.
        /// </summary>
        /// <returns></returns>
        public static bool TutarialControl()
        {
            var path = Path.Combine(Application.persistentDataPath, "Tutorial");
            if (File.Exists(path))
                return true;

            path.FileWriteBuffer(new byte[] { 1 });
            return false;
        }
    }
}
