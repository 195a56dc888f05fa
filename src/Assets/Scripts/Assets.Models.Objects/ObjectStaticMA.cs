using UnityEngine;

namespace Assets.Models.Objects
{
    /// <summary>
    /// ObjectStaticMA sınıfı.
    /// Objeler için yardımcı metodlar.
    /// </summary>
    public static class ObjectStaticMA
    {
        /// <summary>
        /// Oyun objesinin ObjectMA bileşenini verir, yoksa null.
        /// </summary>
        /// <param name="gameObject">Oyun objesi</param>
        /// <returns></returns>
        public static ObjectMA GetObjectMA(GameObject gameObject)
        {
            return gameObject.GetComponent<ObjectMA>();
        }
    }
}
