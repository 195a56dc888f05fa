/*
 * Moves a sprite box back and forth between per-axis limits every frame and carries along whatever
 * objects are touching it. Update advances the PositionX/PositionY offsets according to the
 * selected AnimationType. It turns the change since the previous frame into a delta and adds that
 * delta to the box's own transform and to each stored rider transform. OnCollisionEnter2D and
 * OnCollisionExit2D maintain the rider list and swap between ChangeSprite and NormalSprite, using
 * the Render component that the base Start looks up. Start must run before Update so that the
 * initial directions are saved for the Complete modes.
 */
using Assets.Models.Objects.Types._3D;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Models.Objects.Types._2D
{
    /// <summary>
    /// ObjectMoveBoxMA sınıfı.
    /// Üzerine gelen obje ile birlikte hareket eden obje sınıfıdır.
    /// </summary>
    public class ObjectMoveBoxMA : ObjectSpriteMA
    {
        /// <summary>
        /// Animasyon tipi
        /// </summary>
        public enum AnimationType
        {
            /// <summary>
            /// Sağa sola ve yukarı aşağı beraber hareket et
            /// </summary>
            XWithY,

            /// <summary>
            /// İlk önce yatay hareket et akabinde dikey hareket et
            /// </summary>
            BeforeX,

            /// <summary>
            /// İlk önce dikey hareket et akabinde yatay hareket et
            /// </summary>
            BeforeY,

            /// <summary>
            /// Zorunlu x hareketini tamamla dikeye geç
            /// </summary>
            CompleteBeforeX,

            /// <summary>
            /// Zorunlu y hareketini tamamla yatay geç
            /// </summary>
            CompleteBeforeY,

            /// <summary>
            /// Zorunlu x hareketini tamamla akabinde y hareketini tamamla
            /// </summary>
            CompleteBeforeXAndY,

            /// <summary>
            /// Zorunlu y hareketini tamamla akabinde x hareketini tamamla
            /// </summary>
            CompleteBeforeYAndX
        }

        /// <summary>
        /// Kutu transform sınıfı.
        /// Üzerine gelen objenin eski pozisyonlarını tutar.
        /// </summary>
        private class MoveBoxTransformMA
        {
            #region Public Field

            /// <summary>
            /// Varsayılan X pozisyonu
            /// </summary>
            public float defaultX;

            /// <summary>
            /// Varsayılan Y pozisyonu
            /// </summary>
            public float defaultY;

            /// <summary>
            /// Varsayılan Z pozisyonu
            /// </summary>
            public float defaultZ;

            /// <summary>
            /// Transform
            /// </summary>
            public Transform transform;

            #endregion

            /// <summary>
            /// Yapıcı metod
            /// </summary>
            /// <param name="transform"></param>
            public MoveBoxTransformMA(Transform transform)
            {
                //Construct işlemleri
                defaultX = transform.position.x;
                // Captures the rider's world position at the moment of contact; Update overwrites
                // defaultX and defaultY every frame with the position it writes, so they hold the
                // last position set by the box rather than the contact position.
                defaultY = transform.position.y;
                defaultZ = transform.position.z;
                // Keeps the rider's Transform itself, so Update can move it and OnCollisionExit2D
                // can match it by instance ID.
                this.transform = transform;
            }
        }

        #region Public Field

        /// <summary>
        /// Animasyon tipi
        /// </summary>
        public AnimationType Type;

        /// <summary>
        /// Sol minimum değer
        /// </summary>
        public float MinX;

        /// <summary>
        /// Sağ maksimum değer
        /// </summary>
        public float MaxX = 4f;

        /// <summary>
        /// X hareket hızı
        /// </summary>
        public float SpeedX = 3f;

        /// <summary>
        /// X pozisyonu
        /// </summary>
        public float PositionX;

        /// <summary>
        /// Varsayılan hareketi artır sol mu sağ mı
        /// </summary>
        public bool MoveXPlus = true;

        /// <summary>
        /// X de bittiğinde xi kaydet mi?
        /// </summary>
        public bool SnapX = true;

        /// <summary>
        /// Aşağı minimum değer
        /// </summary>
        public float MinY;

        /// <summary>
        /// Yukarı Maksimum değer
        /// </summary>
        public float MaxY = 4f;

        /// <summary>
        /// Y hareketi hızı
        /// </summary>
        public float SpeedY = 3f;

        /// <summary>
        /// Y pozisyonu
        /// </summary>
        public float PositionY;

        /// <summary>
        /// Y de bittiğinde yi kaydetsinler mi?
        /// </summary>
        public bool SnapY = false;

        /// <summary>
        /// Varsayılan hareketi artır yukarı mı aşağı mı
        /// </summary>
        public bool MoveYPlus = true;

        /// <summary>
        /// Normal kutu sprite
        /// </summary>
        public Sprite NormalSprite;

        /// <summary>
        /// Değiştirilecek kutu sprite
        /// </summary>
        public Sprite ChangeSprite;

        #endregion

        #region Private Fields

        /// <summary>
        /// Transformlar
        /// </summary>
        private List<MoveBoxTransformMA> transforms = new List<MoveBoxTransformMA>();

        /// <summary>
        /// X Tamamlandıysa ve tip y ise gösterim
        /// </summary>
        private bool moveXComplete = false;

        /// <summary>
        /// Y tamamlandıysa ve tip x ise gösterim
        /// </summary>
        private bool moveYComplete = false;

        /// <summary>
        /// Varsayılan hareketi neydi
        /// </summary>
        private bool defaultMoveXPlus = false;

        /// <summary>
        /// Varsayılan hareketi neydi
        /// </summary>
        private bool defaultMoveYPlus = false;

        #endregion

        /// <summary>
        /// Unity start metodu.
        /// Constructor
        /// </summary>
        public void Start()
        {
            // Sets up Render through the base chain; OnCollisionEnter2D and OnCollisionExit2D
            // write Render.sprite and depend on it.
            base.Start();
            // Saves the starting directions before Update flips them; the Complete modes count an
            // axis as finished only when its direction returns to this saved value, that is after
            // a full round trip.
            defaultMoveXPlus = MoveXPlus;
            defaultMoveYPlus = MoveYPlus;
        }

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
            // An axis moves only when its minimum is strictly below its maximum; for example MinX
            // 0 and MaxX 4 animates X, while MinX 4 and MaxX 4, or MinX 5 and MaxX 4, leaves X
            // still.
            var isAnimedX = !(MinX == MaxX || MinX > MaxX);
            var isAnimedY = !(MinY == MaxY || MinY > MaxY);
            // Offsets before this frame's step, so that after the switch only the change made in
            // this frame is applied to the box and its riders.
            var firstX = PositionX;
            var firstY = PositionY;
            // Each mode decides which axis steps this frame; the direction flags flip only when a
            // position compares equal to a limit, so the flip depends on MaxMinAdd returning
            // exactly MaxX, MinX, MaxY or MinY when it reaches them.
            switch (Type)
            {
                #region XWithYHareket

                // Both axes move every frame, each bouncing between its own limits independently
                // of the other.
                case AnimationType.XWithY:
                {
                    if (isAnimedX)
                    {
                        if (MoveXPlus)
                        {
                            // Steps X toward MaxX at SpeedX; once it lands on MaxX the direction
                            // turns toward MinX for the next frame.
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                MoveXPlus = false;
                            }
                        }
                        else
                        {
                            // Mirror of the rising case: steps toward MinX and turns back up once
                            // it gets there.
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                MoveXPlus = true;
                            }
                        }
                    }
                    // Y is handled after X in the same frame, so a box with both axes animated
                    // moves diagonally in this mode.
                    if (isAnimedY)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                MoveYPlus = false;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                MoveYPlus = true;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region BeforeXHareket

                // X and Y take turns, one leg each: X runs until it hits either limit, which sets
                // moveXComplete, then Y runs until it hits a limit, which clears it again.
                case AnimationType.BeforeX:
                {
                    // If Y is not animated this branch runs on every frame, so X simply bounces as
                    // in XWithY; if X is not animated the first part is false and control falls to
                    // Y.
                    if ((!moveXComplete && isAnimedX) || !isAnimedY)
                    {
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                // Setting the flag hands the next frames to Y; the direction is
                                // also reversed so X's next leg goes the other way.
                                moveXComplete = true;
                                MoveXPlus = false;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                moveXComplete = true;
                                MoveXPlus = true;
                            }
                        }
                    }
                    else if (isAnimedY)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                // Clearing the flag returns control to X on the next frame.
                                moveXComplete = false;
                                MoveYPlus = false;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                moveXComplete = false;
                                MoveYPlus = true;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region BeforeYHareket

                // Same turn-taking as BeforeX with the roles swapped: Y runs one leg first, then X
                // runs one leg, with moveYComplete as the switch.
                case AnimationType.BeforeY:
                {
                    // If X is not animated Y runs every frame; if Y is not animated control falls
                    // to X.
                    if ((!moveYComplete && isAnimedY) || !isAnimedX)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                moveYComplete = true;
                                MoveYPlus = false;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                moveYComplete = true;
                                MoveYPlus = true;
                            }
                        }
                    }
                    else if (isAnimedX)
                    {
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                moveYComplete = false;
                                MoveXPlus = false;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                moveYComplete = false;
                                MoveXPlus = true;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region CompleteBeforeX

                // Like BeforeX, but X must finish a full round trip before Y moves: moveXComplete
                // is set only when the reversed direction equals the saved start direction.
                case AnimationType.CompleteBeforeX:
                {
                    if ((!moveXComplete && isAnimedX) || !isAnimedY)
                    {
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                MoveXPlus = false;
                                // Worked example with defaultMoveXPlus true, MinX 0, MaxX 4:
                                // reaching 4 sets MoveXPlus false, which differs from the default,
                                // so X keeps going; reaching 0 sets it true again, matching the
                                // default, and the flag is set in the falling branch below.
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveXComplete = true;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                MoveXPlus = true;
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveXComplete = true;
                            }
                        }
                    }
                    else if (isAnimedY)
                    {
                        // Y still makes a single leg here: reaching either Y limit clears
                        // moveXComplete, giving control back to X for another full round trip.
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                moveXComplete = false;
                                MoveYPlus = false;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                moveXComplete = false;
                                MoveYPlus = true;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region CompleteBeforeY

                // Mirror of CompleteBeforeX: Y must return to its starting direction before X gets
                // a single leg.
                case AnimationType.CompleteBeforeY:
                {
                    if ((!moveYComplete && isAnimedY) || !isAnimedX)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                MoveYPlus = false;
                                // With defaultMoveYPlus false, Y first falls to MinY, where the
                                // direction becomes true, not the default, so it continues; it
                                // completes only when it reaches MaxY and the direction is false
                                // again.
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveYComplete = true;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                MoveYPlus = true;
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveYComplete = true;
                            }
                        }
                    }
                    else if (isAnimedX)
                    {
                        // One X leg in either direction clears moveYComplete and returns control
                        // to Y.
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                moveYComplete = false;
                                MoveXPlus = false;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                moveYComplete = false;
                                MoveXPlus = true;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region CompleteBeforeXAndY

                // X makes a full round trip as in CompleteBeforeX, then Y takes over, and
                // moveXComplete is cleared according to Y's direction as shown below.
                case AnimationType.CompleteBeforeXAndY:
                {
                    if ((!moveXComplete && isAnimedX) || !isAnimedY)
                    {
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                MoveXPlus = false;
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveXComplete = true;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                MoveXPlus = true;
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveXComplete = true;
                            }
                        }
                    }
                    else if (isAnimedY)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                // At MaxY the hand-back happens only when falling is the saved
                                // start direction, so with defaultMoveYPlus true Y continues down
                                // toward MinY instead of returning to X.
                                MoveYPlus = false;
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveXComplete = false;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                // In the falling branch moveXComplete is cleared whether or not
                                // the direction matches the default, so reaching MinY always
                                // returns control to X; with defaultMoveYPlus false that happens
                                // after a single downward leg.
                                moveXComplete = false;
                                MoveYPlus = true;
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveXComplete = false;
                            }
                        }
                    }
                    break;
                }

                #endregion

                #region CompleteBeforeYAndX

                // Y makes a full round trip first, then X runs until its direction returns to the
                // saved start value, at which point moveYComplete is cleared and Y starts again.
                case AnimationType.CompleteBeforeYAndX:
                {
                    if ((!moveYComplete && isAnimedY) || !isAnimedX)
                    {
                        if (MoveYPlus)
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MaxY);
                            if (PositionY == MaxY)
                            {
                                MoveYPlus = false;
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveYComplete = true;
                            }
                        }
                        else
                        {
                            PositionY = ObjectMA.MaxMinAdd(PositionY, SpeedY, MinY);
                            if (PositionY == MinY)
                            {
                                MoveYPlus = true;
                                if (defaultMoveYPlus == MoveYPlus)
                                    moveYComplete = true;
                            }
                        }
                    }
                    else if (isAnimedX)
                    {
                        if (MoveXPlus)
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MaxX);
                            if (PositionX == MaxX)
                            {
                                MoveXPlus = false;
                                // With defaultMoveXPlus true, reaching MaxX flips the direction to
                                // false, which does not match, so X keeps moving; reaching MinX
                                // flips it back to true and hands control to Y.
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveYComplete = false;
                            }
                        }
                        else
                        {
                            PositionX = ObjectMA.MaxMinAdd(PositionX, SpeedX, MinX);
                            if (PositionX == MinX)
                            {
                                MoveXPlus = true;
                                if (defaultMoveXPlus == MoveXPlus)
                                    moveYComplete = false;
                            }
                        }
                    }
                    break;
                }

                #endregion

                // Any other enum value moves nothing, so both deltas below are zero.
                default:
                    break;
            }

            // Only the difference matters, so PositionX and PositionY act as logical offsets
            // rather than world coordinates; for example, PositionX going from 1.00 to 1.05 moves
            // the box and each rider 0.05 to the right.
            var x = PositionX - firstX;
            var y = PositionY - firstY;
            // The box's z is kept, and its x and y are shifted rather than set, so its placement
            // in the scene does not depend on the Position values.
            transform.position = new Vector3(transform.position.x + x, transform.position.y + y, transform.position.z);
            // Riders are moved by the same delta as the box so they keep their offset from it.
            foreach (var move in transforms)
            {
                // When the box did not move horizontally this frame and SnapX is set, the rider's
                // x is reset to the stored value, undoing any horizontal movement the rider made
                // on its own since the last frame; otherwise the delta is added to its current x.
                // For example, stored x 2.0, rider now at 2.5, x delta 0: SnapX true gives 2.0,
                // SnapX false gives 2.5.
                var px = x == 0 && SnapX ? move.defaultX : move.transform.position.x + x;
                // Storing the written value makes it the reference for the next frame's snap.
                move.defaultX = px;
                // Same rule for Y with SnapY, which defaults to false, so by default a rider's own
                // vertical motion is kept when the box is not moving vertically.
                var py = y == 0 && SnapY ? move.defaultY : move.transform.position.y + y;
                move.defaultY = py;
                // The rider's z is left untouched.
                move.transform.position = new Vector3(px, py, move.transform.position.z);
            }
        }

        /// <summary>
        /// Çarpışma giriş olayı.
        /// Başlangıç değerlerini al
        /// </summary>
        /// <param name="collision"></param>
        private void OnCollisionEnter2D(Collision2D collision)
        {
            // Any colliding object is added, with no check on its type, and the sprite switches on
            // every contact.
            Render.sprite = ChangeSprite; //Spriteyi degistir
            // A new record is created per contact, capturing the rider's position at that moment.
            transforms.Add(new MoveBoxTransformMA(collision.transform));
        }

        /// <summary>
        /// Çarpışma çıkış olayı.
        /// Kaldırılan objeyi dizin içerisinden çıkar
        /// </summary>
        /// <param name="collision"></param>
        private void OnCollisionExit2D(Collision2D collision)
        {
            // Riders are matched by instance ID, and only the first matching record is removed; if
            // none matches, FirstOrDefault yields null and List.Remove finds nothing to remove.
            var _id = collision.transform.GetInstanceID();
            transforms.Remove(transforms.FirstOrDefault(o => o.transform.GetInstanceID() == _id));
            // The normal sprite returns only when no rider is left, so with two objects on the box
            // the changed sprite stays until both have left.
            if (transforms.Count == 0)
            {
                Render.sprite = NormalSprite; //Spriteyi degistir
            }
        }
    }
}
