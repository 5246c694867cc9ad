/*
 * Hosts a PowerPoint add-in that builds a toolbar, turns the active presentation into a temporary
 * output file and hands that file to a RaveClient, which opens or prints it with a chosen
 * template. The host calls Initialize, FinishInitialization and InitializeDataBindings on
 * ThisAddIn in turn. FinishInitialization wires the Startup and Shutdown handlers, and the Startup
 * handler creates the nested FieryCommand, restores its toolbar position and adds its controls.
 * FieryCommand keeps the template counts, the selected template index and a print_Settings struct,
 * which is exposed through GetPrintSettings and SetPrintSettings. Each path that opens or prints
 * converts through ConvertToPDF_PS first and acts only when that call returns options.
 */
namespace PowerPointAddIn
{
    using System;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using EFI.Rave.AddIn;
    using PowerPointAddIn.Properties;
    using System.IO;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using Microsoft.Office.Tools;
    using Office = Microsoft.Office.Core;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;

    [StartupObject(0)]
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddIn, IStartup
    {
        /// <summary>
        /// Service provider handed in by the runtime. Initialize resolves the host item and cached
        /// data providers from it, so the constructor must set it before Initialize runs.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private IRuntimeServiceProvider RuntimeCallback;
        /// <summary>
        /// Resolved in Initialize and used there only to fetch the PowerPoint Application host
        /// object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private IHostItemProvider HostItemHost;
        /// <summary>
        /// Cached data provider. InitializeCachedData tolerates null here, but the caching helpers
        /// below call it directly and need it set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private ICachedDataProvider DataHost;
        /// <summary>
        /// PowerPoint application object, assigned in Initialize. FieryCommand reads it through
        /// Globals.ThisAddIn for language settings and conversion, so it must be set before Startup
        /// fires.
        /// </summary>
        internal Microsoft.Office.Interop.PowerPoint.Application Application;
        /// <summary>
        /// Created by the Startup handler and used by the Shutdown handler to save the toolbar
        /// position, so Shutdown relies on Startup having run.
        /// </summary>
        private FieryCommand fieryCommand;

        /// <summary>
        /// Passes the host item provider taken from the callback to the base class and keeps the
        /// callback for Initialize.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ThisAddIn(IRuntimeServiceProvider RuntimeCallback)
            : base((IHostItemProvider)RuntimeCallback.GetService(typeof(IHostItemProvider)), RuntimeCallback, "AddIn", null, "ThisAddIn")
        {
            this.RuntimeCallback = RuntimeCallback;
        }

        /// <summary>
        /// First host call. It resolves the providers, fetches the PowerPoint Application,
        /// publishes this instance in Globals.ThisAddIn, runs the setup steps and then opens the
        /// base initialization block that InitializeDataBindings later closes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Initialize()
        {
            HostItemHost = (IHostItemProvider)RuntimeCallback.GetService(typeof(IHostItemProvider));
            DataHost = (ICachedDataProvider)RuntimeCallback.GetService(typeof(ICachedDataProvider));
            object hostObject = null;
            // Looks up the host object by its interop type name and the "Application" cookie, then
            // casts it to the interop Application.
            HostItemHost.GetHostObject("Microsoft.Office.Interop.PowerPoint.Application", "Application", out hostObject);
            Application = (Microsoft.Office.Interop.PowerPoint.Application)hostObject;
            // This must be set before any FieryCommand is built, because that constructor reads
            // Application through Globals.ThisAddIn.
            Globals.ThisAddIn = this;
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeCachedData();
            InitializeControls();
            InitializeComponents();
            InitializeData();
            // BeginInit pairs with the EndInit in EndInitialization, which runs only when the host
            // later calls InitializeDataBindings.
            BeginInitialization();
        }

        /// <summary>
        /// Second host call. It attaches the Startup and Shutdown handlers and then calls
        /// OnStartup. The order matters: handlers attached after OnStartup would miss the Startup
        /// event it raises.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FinishInitialization()
        {
            InternalStartup();
            OnStartup();
        }

        /// <summary>
        /// Third host call. BindToData does nothing, and EndInit then closes the block opened by
        /// BeginInitialization.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InitializeDataBindings()
        {
            BindToData();
            EndInitialization();
        }

        /// <summary>
        /// Only defers to the base class. The Shutdown handler registered in InternalStartup is
        /// what saves the toolbar position.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void OnShutdown()
        {
            base.OnShutdown();
        }

        /// <summary>
        /// Fills cached members only when a provider exists and reports its cache as initialized.
        /// With no provider, it does nothing.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (DataHost == null)
            {
                return;
            }
            if (DataHost.IsCacheInitialized)
            {
                DataHost.FillCachedData(this);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        /// <summary>
        /// StartCaching, StopCaching, IsCached and NeedsFill each forward the member name and this
        /// instance to DataHost, so they need DataHost to be non-null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            DataHost.StartCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            DataHost.StopCaching(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return DataHost.IsCached(this, MemberName);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            BeginInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeControls()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private bool NeedsFill(string MemberName)
        {
            return DataHost.NeedsFill(this, MemberName);
        }

        /// <summary>
        /// Builds the toolbar helper from the host Application and restores its saved position. It
        /// then adds the toolbar controls and the menu controls, in that order.
        /// </summary>
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            fieryCommand = new FieryCommand(Application);
            fieryCommand.LoadCommandBarSettings();
            fieryCommand.AddFieryControls();
            fieryCommand.AddFieryMenuControls();
        }

        /// <summary>
        /// Persists the toolbar's position. fieryCommand is assigned only in the Startup handler.
        /// </summary>
        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            fieryCommand.SaveCommandBarSettings();
        }

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        public partial class FieryCommand
        {
            /// <summary>
            /// Print choices shared between FieryCommand and the print dialog. print_range,
            /// print_what and print_order hold localized strings, which are compared against the
            /// PAGE_* fields. print_slide_per_page holds a digit string such as "6". print_range
            /// may also hold a custom range such as "3-7" or "4".
            /// </summary>
            public struct print_Settings
            {
                public string print_range;
                public bool frame_slides;
                public bool print_commnets_ink_markup;
                public string print_what;
                public string print_slide_per_page;
                public string print_order;
                public int print_copies;
            };

            #region Private Data Members
            /// <summary>
            /// Toolbar created in the constructor. CreateCommandBar yields null on failure, and the
            /// settings methods use the field directly.
            /// </summary>
            private CommandBar commandBarFiery;

            private CommandBarButton cbButtonOpenInRave;
            private CommandBarButton cbButtonQuickPrint;
            private CommandBarButton cbButtonPrint;
            private CommandBarButton cbButtonGreen;
            private CommandBarComboBox cbComboBoxTemplates;
            private CommandBar MainMenuBar;
            private CommandBarButton MenuBarItemPrint;
            /// <summary>
            /// Template and print client. It stays null when the constructor's try block fails
            /// before creating it, and the open and print paths check for that.
            /// </summary>
            private RaveClient raveClient = null;
            /// <summary>
            /// Selected entry relative to the combo list: 0 is None, 1 to greenTemplateCount are
            /// green templates, and the normal templates follow. -1 means no selection yet, and
            /// RefreshTemplates resets it to -1.
            /// </summary>
            private int currentTemplateIndex = -1;
            /// <summary>
            /// Filled by fillTemplateCombo from the client. Both counts stay 0 until the combo is
            /// filled.
            /// </summary>
            private int greenTemplateCount = 0;
            private int normalTemplateCount = 0;
            /// <summary>
            /// Set by getTemplateInfo. It decides whether the index passed to the client counts
            /// within the green group or the normal group.
            /// </summary>
            private bool bGreen = false;
            /// <summary>
            /// Constant first argument to GetLastTemplate and SetLastTemplate. Both calls use it,
            /// so a read finds the value that was written.
            /// </summary>
            const int TemplateIndexer = 1;
            private Microsoft.Office.Interop.PowerPoint.Application application;
            /// <summary>
            /// Its defaults come from InitializePrintSettings, which runs after the localized
            /// strings are loaded.
            /// </summary>
            private print_Settings printSettings;
            #endregion

            #region Strings
            /// <summary>
            /// Filled from resources by SetResourcesLanguage. printSettings stores these same
            /// strings, so string comparisons match only for values from the same resource manager.
            /// </summary>
            string PAGE_RANGE_ALL;
            string PAGE_RANGE_CURPAGE;
            string PAGE_WHAT_SLIDES;
            string PAGE_WHAT_HANDOUTS;
            string PAGE_WHAT_NOTESPAGES;
            string PAGE_WHAT_OUTLINE_VIEW;
            string PAGE_ORDER_HZ;
            string PAGE_ORDER_VT;
            /// <summary>
            /// English defaults that SetResourcesLanguage overwrites with resource lookups. They
            /// keep these values only if that call throws before reaching them.
            /// </summary>
            string FIERY_OPEN_VUE = "Open In Fiery VUE";
            string FIERY_QUICK_PRINT = "Quick Print";
            string FIERY_PRINT = "Print";
            string FIERY_HELP = "Help";
            string FIERY_PRINT_VUE = "Print with Fiery VUE";
            string S_NONE = "None";
            string S_REFRESH = "Refresh...";
            string S_STATISTICS = "Statistics";
            #endregion

            #region Public Data Members
            /// <summary>
            /// UI culture built from PowerPoint's UI language ID. It is also set as the current
            /// thread's UI culture.
            /// </summary>
            public System.Globalization.CultureInfo m_Culture;
            /// <summary>
            /// Used for display strings and for the Refresh entry that combobox_Change compares
            /// against.
            /// </summary>
            public System.Resources.ResourceManager m_ResourceManager;
            #endregion

            #region Private Methods
            /// <summary>
            /// Reads the stored template choice and keeps it only when it names an existing
            /// template, from 1 up to the green plus normal count. Any other value becomes 0, the
            /// None entry. With 2 green and 3 normal templates, a stored 6 becomes 0 and a stored 4
            /// stays 4. Before the combo is filled both counts are 0, so every stored value becomes
            /// 0.
            /// </summary>
            private Int32 ReadLastTemplate()
            {
                Int32 iLastTemplateIndex = raveClient.GetLastTemplate(TemplateIndexer);

                if (iLastTemplateIndex < 1 || iLastTemplateIndex > greenTemplateCount + normalTemplateCount)
                {
                    iLastTemplateIndex = 0;
                }
                return iLastTemplateIndex;
            }
            #endregion
            #region Public Methods

            /// <summary>
            /// Derives the UI culture from PowerPoint's UI language, sets it on the current thread
            /// and creates the toolbar. It then loads strings, default print settings and the
            /// client. The toolbar is created before the try block, so it exists even when the
            /// client cannot be made. An exception inside the try shows a message and skips the
            /// remaining steps; for example, raveClient stays null if InitializePrintSettings
            /// throws.
            /// </summary>
            public FieryCommand(Microsoft.Office.Interop.PowerPoint.Application pptApp)
            {
                // Reads the language through Globals.ThisAddIn rather than pptApp, so Initialize
                // must have published the add-in first.
                LanguageSettings rLangSettings = Globals.ThisAddIn.Application.LanguageSettings;
                Int32 iLanguageID = rLangSettings.get_LanguageID(MsoAppLanguageID.msoLanguageIDUI);
                Culture LangCulture = new Culture(iLanguageID);

                m_ResourceManager = LangCulture.GetResourceManager();

                m_Culture = LangCulture;

                System.Threading.Thread.CurrentThread.CurrentUICulture = m_Culture;

                application = pptApp;

                commandBarFiery = CreateCommandBar(pptApp, "Fiery");

                try
                {
                    SetResourcesLanguage(m_ResourceManager);
                    InitializePrintSettings();
                    raveClient = new RaveClient();
                    if (raveClient != null)
                    {
                        // Both template counts are still 0 at this point, so ReadLastTemplate
                        // yields 0.
                        currentTemplateIndex = ReadLastTemplate();
                    }
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Problem Creating Rave Client: " + exception.ToString());
                }
            }
            /// <summary>
            /// Replaces each display string with its resource lookup. ResourceManager.GetString
            /// returns null for a missing key, and a null field then matches no settings string in
            /// later comparisons.
            /// </summary>
            private void SetResourcesLanguage(ResourceManager ResMgr)
            {
                PAGE_RANGE_ALL = ResMgr.GetString("All");
                PAGE_RANGE_CURPAGE = ResMgr.GetString("CurPage");
                PAGE_WHAT_SLIDES = ResMgr.GetString("Slides");
                PAGE_WHAT_HANDOUTS = ResMgr.GetString("Handouts");
                PAGE_WHAT_NOTESPAGES = ResMgr.GetString("Notes Pages");
                PAGE_WHAT_OUTLINE_VIEW = ResMgr.GetString("Outline View");
                PAGE_ORDER_HZ = ResMgr.GetString("Horizontal");
                PAGE_ORDER_VT = ResMgr.GetString("Vertical");
                FIERY_OPEN_VUE = ResMgr.GetString("Open in Fiery Vue");
                FIERY_QUICK_PRINT = ResMgr.GetString("Quick Print");
                FIERY_PRINT = ResMgr.GetString("Print");
                FIERY_PRINT_VUE = ResMgr.GetString("Print with Fiery VUE");
                FIERY_HELP = ResMgr.GetString("Help");
                S_NONE = ResMgr.GetString("None");
                S_REFRESH = ResMgr.GetString("Refresh...");
                S_STATISTICS = ResMgr.GetString("Statistics");
            }

            /// <summary>
            /// Writes the active presentation's name into the ref argument.
            /// </summary>
            public void getDocumentName(ref string sDocName)
            {
                sDocName = application.ActivePresentation.Name;
            }
            /// <summary>
            /// Rebuilds the template list. Position 1 is None, the green templates come next, the
            /// normal templates follow, and Refresh comes last. With 2 green and 3 normal
            /// templates, that gives None at 1, green at 2–3, normal at 4–6 and Refresh at 7. It
            /// then reselects the stored choice and runs combobox_Change so the index is written
            /// back to the client.
            /// </summary>
            private void fillTemplateCombo()
            {
                cbComboBoxTemplates.Clear();
                if (raveClient != null)
                {
                    greenTemplateCount = raveClient.GetTemplateCount(true);
                    normalTemplateCount = raveClient.GetTemplateCount(false);
                    cbComboBoxTemplates.AddItem(S_NONE, 1);
                    // index runs over both groups. Past greenTemplateCount it is shifted back, so
                    // each group is fetched from 0.
                    for (int index = 0; index < greenTemplateCount + normalTemplateCount; index++)
                    {
                        if (index < greenTemplateCount)
                        {
                            cbComboBoxTemplates.AddItem(raveClient.GetTemplateName(index, true), index + 2);
                        }
                        else
                        {
                            cbComboBoxTemplates.AddItem(raveClient.GetTemplateName(index - greenTemplateCount, false), index + 2);
                        }
                    }
                    cbComboBoxTemplates.AddItem(S_REFRESH, greenTemplateCount + normalTemplateCount + 2);

                    currentTemplateIndex = ReadLastTemplate();
                    // ListIndex is one-based. A template value of 0 lands on None at position 1,
                    // and a value of k lands on position k+1.
                    cbComboBoxTemplates.ListIndex = currentTemplateIndex + 1;
                    combobox_Change(cbComboBoxTemplates);
                }
            }

            /// <summary>
            /// Applies the saved row, top and left to the toolbar. A saved top of 0 counts as unset
            /// and is replaced by half the primary screen height, while row and left are applied as
            /// stored. A missing value converts to 0, and non-numeric text makes Convert.ToInt32
            /// throw.
            /// </summary>
            public void LoadCommandBarSettings()
            {
                int iRowIndex  = Convert.ToInt32(Settings.Default["CommandBarRowIndex"]);
                commandBarFiery.RowIndex = iRowIndex;
                int iTop =  Convert.ToInt32(Settings.Default["CommandBarTop"]);
                if(iTop!=0)
                    commandBarFiery.Top = iTop;
                else
                    commandBarFiery.Top =  System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height/2;
                int iLeft =  Convert.ToInt32(Settings.Default["CommandBarLeft"]);
                commandBarFiery.Left = iLeft;
                
            }
            /// <summary>
            /// Stores the three values as strings, the form LoadCommandBarSettings converts back,
            /// and saves the user settings.
            /// </summary>
            public void SaveCommandBarSettings()
            {

                Settings.Default["CommandBarTop"] = commandBarFiery.Top.ToString();
                Settings.Default["CommandBarLeft"] =  commandBarFiery.Left.ToString();
                Settings.Default["CommandBarRowIndex"] = commandBarFiery.RowIndex.ToString();
                Settings.Default.Save();
            }
            /// <summary>
            /// Records the combo selection. When Refresh is chosen, it reloads the list first, then
            /// stores ListIndex minus 1 with the client. RefreshTemplates refills the combo and
            /// reselects the stored template, so the index read afterwards is that reselection.
            /// fillTemplateCombo calls this method after its client null check.
            /// </summary>
            private void combobox_Change(CommandBarComboBox Ctrl)
            {
                // Compares against a fresh resource lookup rather than the S_REFRESH field; both
                // come from the same key.
                if (Ctrl.Text == m_ResourceManager.GetString("Refresh..."))
                {
                    RefreshTemplates();
                }
                currentTemplateIndex = Ctrl.ListIndex - 1;
                raveClient.SetLastTemplate(TemplateIndexer, currentTemplateIndex);
            }

            /// <summary>
            /// Resets the selection to -1, asks the client to reload its template list from the
            /// server, then rebuilds the combo, which restores the stored choice. Without a client,
            /// the index simply stays -1.
            /// </summary>
            public void RefreshTemplates()
            {
                currentTemplateIndex = -1;
                if (raveClient != null)
                {
                    raveClient.RefreshTemplateListFromServer();
                    fillTemplateCombo();
                }
            }

            /// <summary>
            /// Reads the current combo position and picks the group: an index up to
            /// greenTemplateCount counts as green, and anything above it as normal. The index is
            /// then saved back to the client. With 2 green templates, ListIndex 3 gives index 2
            /// (green), and ListIndex 4 gives index 3 (normal).
            /// </summary>
            public void getTemplateInfo()
            {
                currentTemplateIndex = cbComboBoxTemplates.ListIndex - 1;
                if (currentTemplateIndex <= greenTemplateCount)
                {
                    bGreen = true;
                }
                else
                {
                    bGreen = false;
                }
                if (raveClient != null)
                    raveClient.SetLastTemplate(TemplateIndexer, currentTemplateIndex);
            }

            /// <summary>
            /// Returns a copy, since print_Settings is a struct. Callers must pass any changes back
            /// through SetPrintSettings.
            /// </summary>
            public print_Settings GetPrintSettings() { return printSettings; }
            public void SetPrintSettings(ref print_Settings prnt_settings)
            {
                printSettings = prnt_settings;
            }
            /// <summary>
            /// Sets the defaults: all slides, slide content, horizontal order, one copy, no frames
            /// or comments, and six slides per handout page. It must run after
            /// SetResourcesLanguage, because the range, content and order defaults are the
            /// localized strings.
            /// </summary>
            private void InitializePrintSettings()
            {
                printSettings.print_commnets_ink_markup = false;
                printSettings.frame_slides = false;
                printSettings.print_copies = 1;
                printSettings.print_range = PAGE_RANGE_ALL;
                printSettings.print_what = PAGE_WHAT_SLIDES;
                printSettings.print_order = PAGE_ORDER_HZ;
                printSettings.print_slide_per_page = "6";
            }
            public void OnOpenInRaveClick(CommandBarButton barButton, ref bool cancelDefault)
            {
                OpenInRaveButton();
            }
            /// <summary>
            /// Opens the print dialog modally for this instance after the dialog loads its print
            /// settings. OnPrintClickMenu does the same for the menu entry.
            /// </summary>
            public void OnPrintClick(CommandBarButton barButton, ref bool cancelDefault)
            {
                Print_Dialog pDialog = new Print_Dialog(this);

                pDialog.InitializePrintSettings();
                pDialog.ShowDialog();
            }
            public void OnPrintClickMenu(CommandBarButton barButton, ref bool cancelDefault)
            {
                Print_Dialog pDialog = new Print_Dialog(this);
                pDialog.InitializePrintSettings();
                pDialog.ShowDialog();
            }
            /// <summary>
            /// Prints one copy of the active presentation with the selected template. The content
            /// style follows the current window view, not printSettings. The selection is read
            /// first so bGreen and the index are current. A normal template's index is shifted by
            /// greenTemplateCount so it counts within its own group; with 2 green templates, index
            /// 4 is passed as 2.
            /// </summary>
            public void OnQuickPrintClick(CommandBarButton barButton, ref bool cancelDefault)
            {
                getTemplateInfo();
                Microsoft.Office.Interop.PowerPoint.Presentation sourceDoc = application.ActivePresentation ;
                string outFile = "";
                // Passing false makes the conversion take its style from the active window's view
                // and skip the range and content settings.
                PowerPointConvertOptions opts = ConvertToPDF_PS(ref outFile, false);
                if (opts != null)
                {
                    try
                    {
                        if (raveClient != null)
                        {
                            bool push_template_back = false;
                            int currentTemplateIndexToPass = currentTemplateIndex;
                            if (bGreen == false)
                            {
                                currentTemplateIndexToPass = currentTemplateIndex - greenTemplateCount;
                            }
                            raveClient.PrintWithPageInfoEx(outFile, sourceDoc.Name, currentTemplateIndexToPass, bGreen, 1, false,
                                                           Convert.ToSingle(opts.outputWidth), Convert.ToSingle(opts.outputHeight), ref push_template_back, opts.FitToOverrideSize);

                            // The client sets push_template_back through the ref flag. When it is
                            // set, the template list is reloaded from the server.
                            if (push_template_back)
                                RefreshTemplates();

                        }
                    }
                    catch (Exception exception)
                    {
                        // Client failures are shown to the user as their message rather than
                        // thrown back to PowerPoint.
                        MessageBox.Show(exception.Message);
                    }
                }
            }
            /// <summary>
            /// Shows statistics for the client through GreenStatistics, which uses the same
            /// resource manager for its strings.
            /// </summary>
            public void OnGreenClick(CommandBarButton barButton, ref bool cancelDefault)
            {
                GreenStatistics gStats = new GreenStatistics(m_ResourceManager);
                gStats.ShowStatistics(raveClient);
            }
            public void OnHelpClick(CommandBarButton barButton, ref bool cancelDefault)
            {
            }


            /// <summary>
            /// Converts with the view-based style and opens the result in the client with no
            /// template selected (green false, index -1). The copy count comes from printSettings.
            /// </summary>
            private void OpenInRaveButton()
            {
                Microsoft.Office.Interop.PowerPoint.Presentation sourceDoc = application.ActivePresentation;
                string outFile = "";
                PowerPointConvertOptions opts = ConvertToPDF_PS(ref outFile, false);
                if (opts != null)
                {
                    try
                    {
                        if (raveClient != null)
                        {
                            raveClient.OpenInRaveWithPageInfoAndTemplateEx(outFile, sourceDoc.Name,
                                Convert.ToSingle(opts.outputWidth), Convert.ToSingle(opts.outputHeight),
                                false, -1, opts.FitToOverrideSize,printSettings.print_copies);
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
            }

            /// <summary>
            /// Dialog path for opening. It converts using printSettings (range, content, frames,
            /// comments), then opens with the selected template. A normal template's index is
            /// shifted the same way as in OnQuickPrintClick.
            /// </summary>
            public void LaunchRave_PrintDlg()
            {
                Microsoft.Office.Interop.PowerPoint.Presentation sourceDoc = application.ActivePresentation;
                string outFile = "";
                PowerPointConvertOptions opts = ConvertToPDF_PS(ref outFile, true);
                if (opts != null)
                {
                    try
                    {
                        if (raveClient != null)
                        {
                            // Here the selection is read after conversion, whereas
                            // OnQuickPrintClick and Print_PrintDlg read it before.
                            getTemplateInfo();
                            int currentTemplateIndexToPass = currentTemplateIndex;
                            if (bGreen == false)
                            {
                                currentTemplateIndexToPass = currentTemplateIndex - greenTemplateCount;
                            }
                            raveClient.OpenInRaveWithPageInfoAndTemplateEx(outFile, sourceDoc.Name,
                                                   Convert.ToSingle(opts.outputWidth), Convert.ToSingle(opts.outputHeight),
                                                   bGreen, currentTemplateIndexToPass, opts.FitToOverrideSize,printSettings.print_copies);
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
            }

            /// <summary>
            /// Dialog path for printing. It works like OnQuickPrintClick but converts with
            /// printSettings and prints print_copies copies. It reads the presentation through
            /// Globals.ThisAddIn.Application instead of the stored application field.
            /// </summary>
            public void Print_PrintDlg()
            {
                getTemplateInfo();
                Microsoft.Office.Interop.PowerPoint.Presentation sourceDoc = Globals.ThisAddIn.Application.ActivePresentation;
                string outFile = "";
                PowerPointConvertOptions opts = ConvertToPDF_PS(ref outFile, true);
                if (opts != null)
                {
                    try
                    {
                        if (raveClient != null)
                        {
                            bool push_template_back = false;
                            int currentTemplateIndexToPass = currentTemplateIndex;
                            if (bGreen == false)
                            {
                                currentTemplateIndexToPass = currentTemplateIndex - greenTemplateCount;
                            }
                            raveClient.PrintWithPageInfoEx(outFile, sourceDoc.Name, currentTemplateIndexToPass,
                                bGreen, printSettings.print_copies, false, Convert.ToSingle(opts.outputWidth),
                                Convert.ToSingle(opts.outputHeight), ref push_template_back, opts.FitToOverrideSize);

                            if (push_template_back)
                                RefreshTemplates();
                        }
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }

            }
            /// <summary>
            /// Finds the first installed printer whose name contains the searched text, makes it
            /// the presentation's active printer and returns true. It returns false when no name
            /// matches, or when an exception occurs before the flag is set, since any exception is
            /// swallowed.
            /// </summary>
            private bool CheckAndSetVuePrinter(ref Microsoft.Office.Interop.PowerPoint.Presentation activePrest)
            {
                bool vuePrinterExists = false;
                try
                {
                    foreach (string fPrinters in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    {
                        if (fPrinters.Contains("Fiery VUE"))
                        {
                            activePrest.PrintOptions.ActivePrinter = fPrinters;
                            vuePrinterExists = true;
                            break;
                        }

                    }
                }
                catch (Exception)
                { }
                return vuePrinterExists;
            }
            /// <summary>
            /// Returns the options on success and puts the output file in sInFile. It returns null
            /// when there is no client, when conversion does not report 1, or when a custom page
            /// range cannot be parsed.
            /// </summary>
            private PowerPointConvertOptions ConvertToPDF_PS(ref string sInFile, bool bPrint)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation     sourceDoc = application.ActivePresentation;
                PowerPointConvertOptions opts = new PowerPointConvertOptions();
                if (raveClient == null)
                    return null;

                // Creates the client's temporary folder if it is absent, then asks the client for
                // a temporary file name to use as the conversion target.
                System.IO.Directory.CreateDirectory(raveClient.GetTemporaryPath());
                opts.outputName = raveClient.CreateTemporaryFilename();
                opts.frameSlides = false;  
                // Without bPrint, the style follows the active window's view: notes page view
                // gives notes pages, outline view gives outline, and any other view gives slides.
                // No range is set in this case.
                if (!bPrint)
                {
                    opts.style = PowerPointConvertStyle.PowerPointConvertStyleSlides;
                    if (application.ActiveWindow.ViewType == PpViewType.ppViewNotesPage)
                    {
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleNotesPages;
                    }
                    else if(application.ActiveWindow.ViewType == PpViewType.ppViewOutline)
                    {
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleOutline;
                    }
                    
                }
                else if (bPrint)
                {
                    // With bPrint, the content type, handout order and frames come from
                    // printSettings. They are written both into the presentation's PrintOptions
                    // and into opts.
                    MsoTriState printFrameSlides = MsoTriState.msoFalse;
                    PpPrintOutputType outputType = PpPrintOutputType.ppPrintOutputSlides;
                    PpPrintHandoutOrder prntOrder = PpPrintHandoutOrder.ppPrintHandoutHorizontalFirst;
                    getPrintOutputType(ref outputType,ref prntOrder,ref opts);                    
                    sourceDoc.PrintOptions.OutputType = outputType;
                    sourceDoc.PrintOptions.HandoutOrder = prntOrder;
                    getPrintFrameSlides(ref printFrameSlides);
                    sourceDoc.PrintOptions.FrameSlides = printFrameSlides;
                    opts.frameSlides = (printFrameSlides == MsoTriState.msoFalse) ? false : true;
                    // The current-page string selects the current slide, and the all string leaves
                    // the subject unset. Anything else is parsed as a custom range, and a parse
                    // failure ends the conversion with null.
                    if (printSettings.print_range == PAGE_RANGE_CURPAGE)                    
                    {
                        opts.subject = PowerPointConvertSubject.PowerPointConvertSubjectCurrentPage;
                    }
                    else if (printSettings.print_range != PAGE_RANGE_ALL)
                    {
                        opts.subject = PowerPointConvertSubject.PowerPointConvertSubjectCustomPage;
                        Int32 iStartPosition = -1;
                        Int32 iEndPosition = -1;
                        if (getPageStartandEndPosition( out iStartPosition, out iEndPosition) == true)
                        {
                            opts.from = iStartPosition;
                            opts.to = iEndPosition;
                        }
                        else
                            return null;
                    }

                    if (printSettings.print_commnets_ink_markup)
                    {
                        opts.printCommentsAndMarkup = true;
                    }
                    else
                        opts.printCommentsAndMarkup = false;

                    
                }

                // The converter reports success as 1. Only then is the output name handed back
                // through sInFile.
                Int32 success = officeconvert11.OfficeConvert.ConvertPowerPoint(Globals.ThisAddIn.Application, opts);
                if (success == 1)
                {
                    sInFile = opts.outputName;
                    return opts;    
                }
                return null;
            }

            /// <summary>
            /// Parses a custom print_range. "a-b" is split at the first hyphen into start and end,
            /// and text without a hyphen is used as both. Each side must be 1 to 5 characters, or a
            /// message is shown and false returned. For example, "3-12" gives 3 and 12, "7" gives 7
            /// and 7, and "3-" fails. Non-numeric text makes Convert.ToInt32 throw FormatException.
            /// The all and current-page strings return false with both outputs at -1.
            /// </summary>
            private bool getPageStartandEndPosition(out Int32 startpage , out Int32 endpage)
            {
                startpage = -1;
                endpage = -1;
                if (printSettings.print_range != PAGE_RANGE_ALL && printSettings.print_range != PAGE_RANGE_CURPAGE)
                {
                    string pageRange_txt = printSettings.print_range;
                    Int32 iFirst = pageRange_txt.IndexOf('-');
                    if (iFirst != -1)
                    {
                        string pageStartPosition_txt = pageRange_txt.Substring(0, iFirst);
                        string pageEndPosition_txt = pageRange_txt.Substring((iFirst + 1), (pageRange_txt.Length - (iFirst + 1)));
                        if (pageStartPosition_txt.Length < 1 || pageStartPosition_txt.Length > 5)
                        {
                            MessageBox.Show(m_ResourceManager.GetString("Page numbers must be between 1 to 32767"));
                            return false;
                        }
                        if (pageEndPosition_txt.Length < 1 || pageEndPosition_txt.Length > 5)
                        {
                            MessageBox.Show(m_ResourceManager.GetString("Page numbers must be between 1 to 32767"));
                            return false;
                        }
                        startpage = Convert.ToInt32(pageStartPosition_txt);
                        endpage = Convert.ToInt32(pageEndPosition_txt);
                        return true;
                    }
                    if (pageRange_txt.Length > 0 && pageRange_txt.Length < 6)
                    {
                        startpage = Convert.ToInt32(pageRange_txt);
                        endpage = Convert.ToInt32(pageRange_txt);
                        return true;
                    }
                    else
                    {
                        MessageBox.Show(m_ResourceManager.GetString("Page numbers must be between 1 to 32767"));
                    }
                }
                return false;
            }
            /// <summary>
            /// Maps the boolean to msoCTrue or msoFalse. ConvertToPDF_PS turns any value other than
            /// msoFalse back into true for opts.
            /// </summary>
            private void getPrintFrameSlides(ref MsoTriState frameslides)
            {
                if (printSettings.frame_slides == true)
                {
                    frameslides = MsoTriState.msoCTrue;
                }
                else
                    frameslides = MsoTriState.msoFalse;
            }
            /// <summary>
            /// Maps print_range to a PowerPoint range type. For a custom range it clears prntrgs
            /// and adds the parsed start-end pair. It returns false only when parsing fails. If
            /// adding the range throws, the exception is swallowed, prntrange keeps its previous
            /// value and the method still returns true.
            /// </summary>
            private bool getPrintPages(ref PpPrintRangeType prntRgType, ref PrintRanges prntrgs , ref PrintRange prntrange)
            {
                if (printSettings.print_range == PAGE_RANGE_CURPAGE)
                    prntRgType = PpPrintRangeType.ppPrintCurrent;
                else if (printSettings.print_range == PAGE_RANGE_ALL)
                    prntRgType = PpPrintRangeType.ppPrintAll;
                else
                {
                    prntRgType = PpPrintRangeType.ppPrintSlideRange;
                    Int32 startpage = -1;
                    Int32 endpage = -1;
                    if (getPageStartandEndPosition(out startpage, out endpage))
                    {
                        prntrgs.ClearAll();
                        try
                        {
                            prntrange = prntrgs.Add(startpage, endpage);
                        }
                        catch
                        {
                        }
                    }
                    else
                        return false;
                }
                return true;
            }
            
            /// <summary>
            /// Maps the content and handout settings onto both PowerPoint's output type and the
            /// converter options. For handouts, slide counts of 1, 2, 3, 4, 6 or 9 set the handout
            /// style and slidesPerPage; each sets the same one-slide output type, so opts carries
            /// the count. Any other count leaves both untouched. An unmatched content string leaves
            /// prntOutput at the caller's slides default and opts.style as it was.
            /// </summary>
            private void getPrintOutputType(ref  PpPrintOutputType prntOutput, ref PpPrintHandoutOrder prntorder , ref PowerPointConvertOptions opts)
            {
                if (printSettings.print_what == PAGE_WHAT_HANDOUTS)
                {
                    if (printSettings.print_slide_per_page == "1")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 1;
                    }
                    else if (printSettings.print_slide_per_page == "2")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 2;
                    }

                    else if (printSettings.print_slide_per_page == "3")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 3;
                    }

                    else if (printSettings.print_slide_per_page == "4")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 4;
                    }

                    else if (printSettings.print_slide_per_page == "6")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 6;
                    }

                    else if (printSettings.print_slide_per_page == "9")
                    {
                        prntOutput = PpPrintOutputType.ppPrintOutputOneSlideHandouts;
                        opts.style = PowerPointConvertStyle.PowerPointConvertStyleHandouts;
                        opts.slidesPerPage = 9;
                    }

                    // The handout order is set only for the horizontal or vertical strings; any
                    // other value keeps the caller's horizontal default.
                    if (printSettings.print_order == PAGE_ORDER_HZ)
                    {
                        prntorder = PpPrintHandoutOrder.ppPrintHandoutHorizontalFirst;
                        opts.order = PowerPointOrder.PowerPointOrderHorizontal;
                    }
                    else if (printSettings.print_order == PAGE_ORDER_VT)
                    {
                        prntorder = PpPrintHandoutOrder.ppPrintHandoutVerticalFirst;
                        opts.order = PowerPointOrder.PowerPointOrderVertical;

                    }
                }
                else if (printSettings.print_what == PAGE_WHAT_SLIDES)
                {
                    prntOutput = PpPrintOutputType.ppPrintOutputSlides;
                    opts.style = PowerPointConvertStyle.PowerPointConvertStyleSlides;


                }
                else if (printSettings.print_what == PAGE_WHAT_NOTESPAGES)
                {
                    prntOutput = PpPrintOutputType.ppPrintOutputNotesPages;
                    opts.style = PowerPointConvertStyle.PowerPointConvertStyleNotesPages;

                }
                else if (printSettings.print_what == PAGE_WHAT_OUTLINE_VIEW)
                {
                    prntOutput = PpPrintOutputType.ppPrintOutputOutline;
                    opts.style = PowerPointConvertStyle.PowerPointConvertStyleOutline;
                }

            }

            /// <summary>
            /// Adds a toolbar docked at the top and makes it visible. The last argument marks it
            /// temporary, so PowerPoint does not keep it after closing. Any failure yields null
            /// instead of an exception.
            /// </summary>
            private CommandBar CreateCommandBar(Microsoft.Office.Interop.PowerPoint.Application pptApp, string toolbarName)
            {
                CommandBar commandBarItem = null;
                try
                {
                    object missing = System.Reflection.Missing.Value;
                    // Add new command bar
                                commandBarItem = pptApp.CommandBars.Add(toolbarName, MsoBarPosition.msoBarTop, missing, true);
                                commandBarItem.Visible = true;
                                return commandBarItem;
                }
                catch
                {
                    return null;
                }

                
                
            }

            /// <summary>
            /// Adds a temporary button to the toolbar. With an image name it loads the picture and
            /// mask; otherwise it uses the built-in face ID. It then attaches the click handler.
            /// Any failure returns null, including a null toolbar.
            /// </summary>
            private CommandBarButton CreateCommandBarButton(string caption, int faceID, string imageName, string imageNameMask, _CommandBarButtonEvents_ClickEventHandler clickHandler)
            {
                object missing = System.Reflection.Missing.Value;
                try
                {
                    // Add new control to the command Bar item as button 
                    CommandBarButton commandBarButtonItem = (CommandBarButton)commandBarFiery.Controls.Add(MsoControlType.msoControlButton,missing, missing, missing, Temporary:true);
                    commandBarButtonItem.Caption = caption;
                    if (imageName != null)
                    {
                        commandBarButtonItem.Picture = getImage(imageName);
                        commandBarButtonItem.Mask = getImage(imageNameMask);
                    }
                    else
                        commandBarButtonItem.FaceId = faceID;

                    commandBarButtonItem.Click += clickHandler;
                    return commandBarButtonItem;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Loads the named image through the add-in's Bitmap type and converts it to an OLE
            /// picture for a button. On failure it shows the message and returns null.
            /// </summary>
            private stdole.IPictureDisp getImage(string imageName)
            {
                stdole.IPictureDisp iPicDisp = null;
                try
                {
                    System.Drawing.Image cImage = (System.Drawing.Bitmap)new EFI.Rave.AddIn.Bitmap(imageName,true);
                    iPicDisp = PictureConverter.ImageToPictureDisp(cImage);
                }
                catch(Exception exception)
                {
                    MessageBox.Show(exception.Message);
                }
                return iPicDisp;
            }
            #endregion
        }

    }
}
