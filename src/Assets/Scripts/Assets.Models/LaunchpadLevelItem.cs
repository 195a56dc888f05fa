namespace Assets.Models
{
    /// <summary>
    /// LaunchpadLevelItem sınıfı.
    /// Levelin bir notası: hangi butona hangi milisaniyede basılacağı.
    /// </summary>
    public class LaunchpadLevelItem
    {
        #region Public Field

        /// <summary>
        /// Basılacak buton
        /// </summary>
        public LaunchpadLevelButton Button;

        /// <summary>
        /// Levelin başından itibaren milisaniye
        /// </summary>
        public int MilliSecond;

        /// <summary>
        /// Oyuncu butona bastı mı?
        /// </summary>
        public bool Click;

        #endregion

        /// <summary>
        /// Yapıcı metod
        /// </summary>
        /// <param name="button">Basılacak buton</param>
        /// <param name="Millsecond">Levelin başından itibaren milisaniye</param>
        public LaunchpadLevelItem(LaunchpadLevelButton button, int Millsecond)
        {
            Button = button;
            MilliSecond = Millsecond;
        }
    }
}
