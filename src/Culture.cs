namespace PowerPointAddIn
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The culture of the host's language id, and the add-in's string table in it.
    /// </summary>
    public class Culture : CultureInfo
    {
        public Culture(int languageID)
            : base(languageID)
        {
        }

        public ResourceManager GetResourceManager()
        {
            return new ResourceManager("PowerPointAddIn.Strings", typeof(Culture).Assembly);
        }
    }
}
