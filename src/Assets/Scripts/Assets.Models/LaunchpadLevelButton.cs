namespace Assets.Models
{
    /// <summary>
    /// LaunchpadLevelButton sınıfı.
    /// Level sahnesindeki 21 butonun isimleri.
    /// </summary>
    public class LaunchpadLevelButton
    {
        #region Public Field

        /// <summary>
        /// Sahnedeki buton objesinin ismi
        /// </summary>
        public readonly string Name;

        /// <summary>
        /// Button1 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button1 = new LaunchpadLevelButton("Button1");

        /// <summary>
        /// Button2 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button2 = new LaunchpadLevelButton("Button2");

        /// <summary>
        /// Button3 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button3 = new LaunchpadLevelButton("Button3");

        /// <summary>
        /// Button4 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button4 = new LaunchpadLevelButton("Button4");

        /// <summary>
        /// Button5 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button5 = new LaunchpadLevelButton("Button5");

        /// <summary>
        /// Button6 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button6 = new LaunchpadLevelButton("Button6");

        /// <summary>
        /// Button7 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button7 = new LaunchpadLevelButton("Button7");

        /// <summary>
        /// Button8 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button8 = new LaunchpadLevelButton("Button8");

        /// <summary>
        /// Button9 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button9 = new LaunchpadLevelButton("Button9");

        /// <summary>
        /// Button10 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button10 = new LaunchpadLevelButton("Button10");

        /// <summary>
        /// Button11 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button11 = new LaunchpadLevelButton("Button11");

        /// <summary>
        /// Button12 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button12 = new LaunchpadLevelButton("Button12");

        /// <summary>
        /// Button13 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button13 = new LaunchpadLevelButton("Button13");

        /// <summary>
        /// Button14 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button14 = new LaunchpadLevelButton("Button14");

        /// <summary>
        /// Button15 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button15 = new LaunchpadLevelButton("Button15");

        /// <summary>
        /// Button16 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button16 = new LaunchpadLevelButton("Button16");

        /// <summary>
        /// Button17 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button17 = new LaunchpadLevelButton("Button17");

        /// <summary>
        /// Button18 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button18 = new LaunchpadLevelButton("Button18");

        /// <summary>
        /// Button19 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button19 = new LaunchpadLevelButton("Button19");

        /// <summary>
        /// Button20 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button20 = new LaunchpadLevelButton("Button20");

        /// <summary>
        /// Button21 objesi
        /// </summary>
        public static readonly LaunchpadLevelButton Button21 = new LaunchpadLevelButton("Button21");

        #endregion

        /// <summary>
        /// Yapıcı metod
        /// </summary>
        /// <param name="name">Buton objesinin ismi</param>
        private LaunchpadLevelButton(string name)
        {
            Name = name;
        }
    }
}
