namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where the data should come from when accessing it
    /// </summary>
    /// <remarks>
    /// These enum members must have the same order as the
    /// DATASOURCE_X constants in Android.
    /// </remarks>
    public enum DataSource
    {
        ///<summary>
        /// Indicates to load the data from the cache first if it is valid
        /// and out of date,  otherwise read from the network.
        ///</summary>
        ReadCacheOrNetwork = 0,

        ///<summary>
        /// Indicates to load the data only from the network.
        ///</summary>
        ReadNetworkOnly = 1,
    }
}
