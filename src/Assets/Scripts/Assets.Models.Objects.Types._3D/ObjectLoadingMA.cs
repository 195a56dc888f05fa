/*
 * Scales and spins a loading object each frame. Start turns the Last type into Up or Down: with no
 * earlier completed loader, the object starts at MaxScale and shrinks with events on; otherwise it
 * copies settings from the static LastLoading and runs the opposite way. Update fills in a null
 * Scale, then, only when EnableEvent is set, steps Scale toward its target through
 * ObjectMA.MaxMinAdd. On reaching that target, the object stores itself in LastLoading and raises
 * OnCompleteEventMA. Because LastLoading is static, the next Last loader to start picks up from
 * whichever loader completed most recently.
 */
using System;
using UnityEngine;

namespace Assets.Models.Objects.Types._3D
{
    /// <summary>
    /// ObjectLoadingMA sınıfı.
    /// Bu sınıf artıp-azalma animasyon bilgisidir.
    /// </summary>
    public class ObjectLoadingMA : ObjectMA
    {
        /// <summary>
        /// Yükleme bitince çağırılan metod.
        /// </summary>
        public delegate void OnComplete(ObjectMA ma);

        /// <summary>
        /// Bitince yardımcı
        /// </summary>
        public event OnComplete OnCompleteEventMA;

        /// <summary>
        /// Sets the direction of growth; Up and Down give Update its target, while Last is only
        /// read by Start and is always swapped for Up or Down there.
        /// </summary>
        public enum LoadingType
        {
            /// <summary>
            /// Yukarı tersten 1 noktadan artıp diğer noktaya kadar gelsin
            /// </summary>
            Up,

            /// <summary>
            /// Verilen değerden 0 a kadar düşsün
            /// </summary>
            Down,

            /// <summary>
            /// Son yüklemelerin takibini yap
            /// </summary>
            Last
        }

        #region Public Field

        /// <summary>
        /// Yükleyicinin olayını yakalayabilmesi için true olması gerekir.
        /// </summary>
        public bool EnableEvent;

        public LoadingType Type;

        /// <summary>
        /// Başlangıç boyutu
        /// </summary>
        public float? Scale;

        /// <summary>
        /// Olay boyutu
        /// </summary>
        public float? EventScale;

        /// <summary>
        /// Artış miktarı
        /// </summary>
        public float AddScale = 1f;

        /// <summary>
        /// Maksimum boyut
        /// </summary>
        public float MaxScale = 1f;

        /// <summary>
        /// Eventteki max boyut.
        /// Büyüme miktarı.
        /// </summary>
        public float MaxEventScale = 3f;

        #endregion

        #region Public Static Field

        /// <summary>
        /// Son artıp azalan değeler objesi
        /// </summary>
        public static ObjectLoadingMA LastLoading = null;

        #endregion

        public void Start()
        {
            base.Start();

            switch (Type)
            {
                case LoadingType.Up:
                    break;

                case LoadingType.Down:
                    break;

                case LoadingType.Last:
                    {
                        // No loader has completed yet, so this object starts full size and shrinks
                        // toward 0, firing its completion once it arrives.
                        if (LastLoading == null)
                        {
                            Scale = MaxScale;
                            EventScale = 0;
                            EnableEvent = true;
                            Type = LoadingType.Down;
                        }
                        else
                        {
                            // Continues from the previous loader's final size and settings, so the
                            // two animations join without a jump.
                            Scale = LastLoading.Scale;
                            // The spin value is reset rather than copied, so rotation restarts
                            // slowly.
                            EventScale = 0;
                            AddScale = LastLoading.AddScale;
                            MaxScale = LastLoading.MaxScale;
                            MaxEventScale = LastLoading.MaxEventScale;
                            EnableEvent = LastLoading.EnableEvent;
                            // Flips the direction, so successive Last loaders alternate; for
                            // example, after a Down loader ends at 0, this one grows from 0 toward
                            // MaxScale.
                            Type = (LastLoading.Type == LoadingType.Down ? LoadingType.Up : LoadingType.Down);
                        }
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Unity Update metodu.
        /// Her frame de çağırılır.
        /// </summary>
        public void Update()
        {
            #region Start Objects

            // Scale is still null here only for Up or Down objects, because Start has already set
            // it for Last objects.
            if (Scale == null)
            {
                switch (Type)
                {
                    case LoadingType.Up:
                        {
                            Scale = 0;
                            EventScale = 0;
                            break;
                        }

                    case LoadingType.Down:
                        {
                            Scale = MaxScale;
                            EventScale = MaxScale;
                            break;
                        }

                    default:
                        break;
                }
            }

            #endregion Start Objects

            // Without EnableEvent, Scale is never stepped and no completion fires, but the scale
            // and rotation lines below still run every frame.
            if (EnableEvent)
            {
                #region Olaylar

                // The target is MaxScale for Up and 0 for Down.
                var max = MaxScale;
                switch (Type)
                {
                    case LoadingType.Up:
                        break;

                    case LoadingType.Down:
                        max = 0;
                        break;

                    default:
                        break;
                }

                Scale = ObjectMA.MaxMinAdd(Scale.Value, AddScale, max);
                EventScale = ObjectMA.MaxMinAdd(EventScale.Value, AddScale, MaxEventScale);
                // Completion is judged by exact equality with the target, so it depends on the
                // value MaxMinAdd returns when it reaches max.
                if (Scale == max)
                {
                    // Stored before the event is raised, so handlers that create a new Last loader
                    // see this object as its source.
                    LastLoading = this;
                    if (OnCompleteEventMA != null)
                    {
                        OnCompleteEventMA.Invoke(this);
                    }
                }

                #endregion Olaylar
            }

            transform.localScale = new Vector3(Scale.Value, Scale.Value, Scale.Value);
            // Transform.Rotate takes degrees, so an EventScale of 1 turns the object by 3, 2 and 3
            // degrees on x, y and z every frame.
            transform.Rotate(new Vector3(EventScale.Value * 3, EventScale.Value * 2, EventScale.Value * 3));
        }
    }
}
