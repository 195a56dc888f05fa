using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectPlayerMA sınıfı.
    /// Oyuncu collider, sprite ve rigidbody ne sahiptir.
    /// </summary>
    public class ObjectPlayerMA : ObjectRigitBody2dMA
    {
        /// <summary>
        /// Aşağı kontrol
        /// </summary>
        private bool downControl;

        #region Public Field

        /// <summary>
        /// X hız
        /// </summary>
        public float SpeedX = 300;

        /// <summary>
        /// Y hız
        /// </summary>
        public float SpeedY = 2000;

        /// <summary>
        /// Yarıçap
        /// </summary>
        public float Radius = 0.6f;

        /// <summary>
        /// Uzayda mı?
        /// </summary>
        public bool Space
        {
            get
            {
                // Returns true when the player is not grounded. While a jump is still rising
                // (downControl set, upward velocity), the ground test is skipped. Otherwise a
                // 0.1-unit ray is cast down from Radius below the centre.
                return !(downControl && Body.velocity.y > 0 ? false : Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - Radius), Vector2.down, 0.1f).collider != null);
            }
        }

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            base.Start();
        }

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Sola git
        /// </summary>
        public void MoveLeft()
        {
            Render.flipX = true;
            Body.AddForce(new Vector2(-SpeedX * Time.deltaTime, 0));
        }

        /// <summary>
        /// Sağa git
        /// </summary>
        public void MoveRight()
        {
            Render.flipX = false;
            Body.AddForce(new Vector2(SpeedX * Time.deltaTime, 0));
        }

        /// <summary>
        /// Yukarı çık
        /// </summary>
        public void MoveUp()
        {
            if (Space)
                return;

            // Arms a single downward push. MoveDown clears it, so it gives only one push per jump.
            this.downControl = true;
            // Force scales with frame time: 2000 * 0.016 * 10 = 320 at 60 fps.
            Body.AddForce(new Vector2(0, SpeedY * Time.deltaTime * 10));
        }

        /// <summary>
        /// Aşağı in
        /// </summary>
        public void MoveDown()
        {
            if (!this.downControl)
                return;
            this.downControl = false;
            Body.AddForce(new Vector2(0, -SpeedY * Time.deltaTime * 4));
        }
    }
}
