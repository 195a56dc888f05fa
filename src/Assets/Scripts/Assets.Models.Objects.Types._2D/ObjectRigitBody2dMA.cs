using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectRigitBody2dMA sınıfı.
    /// Dinamik bir fizik eklenimi yapılır.
    /// </summary>
    public class ObjectRigitBody2dMA : ObjectColliderSpriteMA
    {
        #region Public Field

        /// <summary>
        /// Rigidbody objesi
        /// </summary>
        public Rigidbody2D Body { get; set; }

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
            this.Body = this.GetComponent<Rigidbody2D>();
        }
    }
}
