namespace LANTAVO
{
    /// <summary>
    /// Addresses the app talks to.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The mobile service backend.
        /// </summary>
        public const string ApplicationUrl = "https://lantavo-backend.example/";

        public const string ShopUrl = "https://boutique.fitness-app.example/";
    }
}
