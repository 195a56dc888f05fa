using System;
using UnityEngine;

namespace Assets.Models.Objects
{
    /// <summary>
    /// ObjectMA sınıfı.
    /// Bütün obje sınıflarının temel sınıfıdır.
    /// </summary>
    public class ObjectMA : MonoBehaviour
    {
        #region Public Field

        /// <summary>
        /// Oyunun bu açılışının kimliği.
        /// İstatistik kayıtlarında mac olarak gönderilir.
        /// </summary>
        public static string SessionId = Guid.NewGuid().ToString("N");

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
        }

        /// <summary>
        /// Değeri saniyede verilen miktar kadar hedef değere yaklaştırır, hedefi geçmez.
        /// </summary>
        /// <param name="value">Değer</param>
        /// <param name="add">Saniyedeki değişim miktarı</param>
        /// <param name="maxMin">Hedef değer</param>
        /// <returns>Yeni değer</returns>
        public static float MaxMinAdd(float value, float add, float maxMin)
        {
            var step = add * Time.deltaTime;
            if (value < maxMin)
                return Math.Min(value + step, maxMin);
            if (value > maxMin)
                return Math.Max(value - step, maxMin);
            return maxMin;
        }
    }
}
