namespace HistoryBL
{
    public class Constants
    {
        /// <summary>
        /// The name of this plug-in.
        /// </summary>
        public const string PLUGIN_NAME = "HistoryBL";
  }
}
