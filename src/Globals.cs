/*
 * Holds one shared startup path string, reached through the static Instance; it stays empty until
 * a caller assigns it.
 */
namespace SelsaVo
{
    internal sealed class Globals
    {
        public static readonly Globals Instance = new Globals();
        private string startupPathValue = "";

        public Globals()
        {
        }

        #region Properties
        public string StartupPath
        {
            get { return startupPathValue; }
            set { startupPathValue = value; }
        }
        #endregion
    }
}
