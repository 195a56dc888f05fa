using Assets.Models.Objects.Types._3D;
using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectScaleBoxMA sınıfı.
    /// Bu sınıf üzerine oyuncu gelince büyür, oyuncu ayrılınca eski haline döner.
    /// </summary>
    public class ObjectScaleBoxMA : ObjectSpriteMA
    {
        #region Public Field

        /// <summary>
        /// Küçülme miktarı
        /// </summary>
        public float DownSize = 0.1f;

        /// <summary>
        /// Boyutlandırma
        /// </summary>
        public float Scale = 1;

        /// <summary>
        /// Ekleme boyutu
        /// </summary>
        public float AddScale = 3f;

        /// <summary>
        /// Maksimum boyut
        /// </summary>
        public float MaxScale = 5f;

        /// <summary>
        /// Normal sprite
        /// </summary>
        public Sprite NormalSprite;

        /// <summary>
        /// Değiştirilecek sprite
        /// </summary>
        public Sprite ChangeSprite;

        #endregion

        #region Private Fields

        /// <summary>
        /// Maksimum minimum boyutlandırma
        /// </summary>
        private float maxMinScale = 1;

        /// <summary>
        /// Varsayılan x boyutlandırma
        /// </summary>
        private float defaultScaleX;

        /// <summary>
        /// Varsayılan y boyutlandırma
        /// </summary>
        private float defaultScaleY;

        /// <summary>
        /// Varsayılan z boyutlandırma
        /// </summary>
        private float defaultScaleZ;

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
            defaultScaleX = transform.localScale.x;
            defaultScaleY = transform.localScale.y;
            defaultScaleZ = transform.localScale.z;
        }

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
            Scale = ObjectMA.MaxMinAdd(Scale, AddScale, maxMinScale);
            transform.localScale = new Vector3(defaultScaleX * Scale, defaultScaleY * Scale, defaultScaleZ * Scale);
        }

        /// <summary>
        /// Çarpışma giriş olayı.
        /// </summary>
        /// <param name="collision"></param>
        public void OnCollisionEnter2D(Collision2D collision)
        {
            var ma = ObjectStaticMA.GetObjectMA(collision.gameObject);
            if (ma is ObjectPlayerMA)
            {
                Render.sprite = ChangeSprite; //Spriteyi degistir
                maxMinScale = MaxScale; //Maksimum seviyeyi aç
            }
        }

        /// <summary>
        /// Çarpışma çıkış olayı.
        /// </summary>
        /// <param name="collision"></param>
        public void OnCollisionExit2D(Collision2D collision)
        {
            var ma = ObjectStaticMA.GetObjectMA(collision.gameObject);
            if (ma is ObjectPlayerMA)
            {
                Render.sprite = NormalSprite; //Spriteyi degistir
                maxMinScale = 1; //Maksimum seviyeyi kapat
            }
        }
    }
}
