/*
 * Holds one static ThisAddIn reference; the private constructor prevents instances.
 */
namespace PowerPointAddIn
{
    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        internal static ThisAddIn ThisAddIn;
    }
}
