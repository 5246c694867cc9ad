namespace PowerPointAddIn
{
    using System;
    using System.Resources;
    using System.Windows.Forms;
    using EFI.Rave.AddIn;

    /// <summary>
    /// Shows how many print jobs and printed pages used a green template, beside all that were printed.
    /// </summary>
    public class GreenStatistics
    {
        private ResourceManager m_ResourceManager;

        public GreenStatistics(ResourceManager resourceManager)
        {
            m_ResourceManager = resourceManager;
        }

        public void ShowStatistics(RaveClient raveClient)
        {
            if (raveClient == null)
                return;
            int greenJobs, greenPages, allJobs, allPages;
            raveClient.GetGreenStatistics(out greenJobs, out greenPages, out allJobs, out allPages);
            MessageBox.Show(String.Format(m_ResourceManager.GetString("Green statistics"), greenJobs, allJobs, greenPages, allPages),
                m_ResourceManager.GetString("Statistics"));
        }
    }
}
