using UnityEngine;

namespace Assets.Models.Objects.Types
{
    /// <summary>
    /// ObjectCameraMA sınıfı.
    /// Her sahnede 1 tane bulunan bu objeye artık kamera ihtiyacı var.
    /// Atanmadıysa hata alırsınız.
    /// </summary>
    public class ObjectCameraMA : ObjectMA
    {
        #region Public Field

        /// <summary>
        /// Oyundaki kamera nesnesi
        /// </summary>
        public Camera Camera;

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
            Camera = GetComponent<Camera>();
        }
    }
}
