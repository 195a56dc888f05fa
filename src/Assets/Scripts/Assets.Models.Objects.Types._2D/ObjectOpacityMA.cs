using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectOpacityMA sınıfı.
    /// Bu objenin oluşma sınıfı.
    /// </summary>
    public class ObjectOpacityMA : ObjectSpriteMA
    {
        #region Public Field

        /// <summary>
        /// Obje oluşma miktarı
        /// </summary>
        public float Opacity;

        /// <summary>
        /// Opaklık artış miktarı
        /// </summary>
        public float AddOpacity = 0.5f;

        /// <summary>
        /// Maksimum opaklık miktarı
        /// </summary>
        public float MaxOpacity = 1;

        #endregion

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
            Opacity = ObjectMA.MaxMinAdd(Opacity, AddOpacity, MaxOpacity);
            Render.color = new Color(1, 1, 1, Opacity);
        }
    }
}
