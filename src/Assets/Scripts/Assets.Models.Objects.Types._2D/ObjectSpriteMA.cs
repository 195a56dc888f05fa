using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectSpriteMA sınıfı.
    /// Objeye sprite ekler.
    /// </summary>
    public class ObjectSpriteMA : ObjectMA
    {
        #region Public Field

        /// <summary>
        /// Sprite nesnesi
        /// </summary>
        public SpriteRenderer Render { get; set; }

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
            this.Render = GetComponent<SpriteRenderer>();
        }
    }
}
