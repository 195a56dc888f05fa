namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectColliderSpriteMA sınıfı.
    /// 2D çarpışma alanı olan sprite objesi.
    /// </summary>
    public class ObjectColliderSpriteMA : ObjectSpriteMA
    {
        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
        }
    }
}
