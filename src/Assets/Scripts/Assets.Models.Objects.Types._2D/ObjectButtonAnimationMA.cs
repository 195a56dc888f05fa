using System.Collections.Generic;
using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectButtonAnimationMA sınıfı.
    /// Tıklanabilir, opaklığı, boyutu ve dönüşü hedef değerlere yumuşakça giden buton objesi.
    /// </summary>
    public class ObjectButtonAnimationMA : ObjectSpriteMA
    {
        /// <summary>
        /// Butona tıklanınca çağırılan metod.
        /// </summary>
        public delegate void OnClick(ObjectMA ma);

        /// <summary>
        /// Tıklanınca yardımcı
        /// </summary>
        public event OnClick OnClickEventMA;

        #region Public Field

        /// <summary>
        /// Butonun grupları
        /// </summary>
        public List<string> Groups = new List<string>();

        /// <summary>
        /// true iken tıklama bir şey yapmaz
        /// </summary>
        public bool Disable;

        /// <summary>
        /// Hedef opaklık
        /// </summary>
        public float MaxMinOpacity = 1;

        /// <summary>
        /// Hedef boyut, objenin kendi boyutunun katı
        /// </summary>
        public float MaxMinScale = 1;

        /// <summary>
        /// Hedef dönüş, z ekseninde derece
        /// </summary>
        public float MaxMinRotate;

        /// <summary>
        /// Saniyedeki opaklık değişimi
        /// </summary>
        public float OpacitySpeed = 3;

        /// <summary>
        /// Saniyedeki boyut değişimi
        /// </summary>
        public float ScaleSpeed = 3;

        /// <summary>
        /// Saniyedeki dönüş değişimi
        /// </summary>
        public float RotateSpeed = 720;

        /// <summary>
        /// Opaklık
        /// </summary>
        public float Opacity = 1;

        /// <summary>
        /// Boyut
        /// </summary>
        public float Scale = 1;

        /// <summary>
        /// Dönüş
        /// </summary>
        public float Rotate;

        #endregion

        #region Private Fields

        /// <summary>
        /// Objenin kendi boyutu
        /// </summary>
        private Vector3 defaultScale;

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
            defaultScale = transform.localScale;
        }

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
            Opacity = ObjectMA.MaxMinAdd(Opacity, OpacitySpeed, MaxMinOpacity);
            Scale = ObjectMA.MaxMinAdd(Scale, ScaleSpeed, MaxMinScale);
            Rotate = ObjectMA.MaxMinAdd(Rotate, RotateSpeed, MaxMinRotate);

            var color = Render.color;
            Render.color = new Color(color.r, color.g, color.b, Opacity);
            transform.localScale = new Vector3(defaultScale.x * Scale, defaultScale.y * Scale, defaultScale.z * Scale);
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, Rotate);
        }

        /// <summary>
        /// Unity tıklama olayı.
        /// </summary>
        public void OnMouseDown()
        {
            if (Disable)
                return;

            if (OnClickEventMA != null)
            {
                OnClickEventMA.Invoke(this);
            }
        }
    }
}
