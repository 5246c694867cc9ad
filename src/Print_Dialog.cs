/*
 * Lets the user edit the command's print settings in a form, then hands the job back to
 * FieryCommand. Settings are read with GetPrintSettings, changed field by field and returned
 * through SetPrintSettings. The constructor localizes every label and fills the combo boxes, and
 * this must happen before InitializePrintSettings, because that method selects combo items by
 * their string value.
 */
namespace PowerPointAddIn
{
    using System;
    using System.Resources;
    using System.Windows.Forms;

    /// <summary>
    /// Shows FieryCommand's print settings. Print and Open store them and start the job; Cancel changes nothing.
    /// The values stored are the same localized strings that FieryCommand compares against.
    /// </summary>
    public partial class Print_Dialog : Form
    {
        /// <summary>
        /// Supplies the settings and finishes the job through Print_PrintDlg or
        /// LaunchRave_PrintDlg.
        /// </summary>
        private ThisAddIn.FieryCommand fieryCommand;
        private ResourceManager m_ResourceManager;

        public Print_Dialog(ThisAddIn.FieryCommand fieryCommand)
        {
            this.fieryCommand = fieryCommand;
            m_ResourceManager = fieryCommand.m_ResourceManager;
            // Must come before the assignments below, which need the controls it creates.
            InitializeComponent();

            string documentName = "";
            // The document name comes back through the ref argument and ends the window title.
            fieryCommand.getDocumentName(ref documentName);
            Text = m_ResourceManager.GetString("Print with Fiery VUE") + " - " + documentName;
            groupBoxRange.Text = m_ResourceManager.GetString("Print range");
            radioButtonAll.Text = m_ResourceManager.GetString("All");
            radioButtonCurrentSlide.Text = m_ResourceManager.GetString("CurPage");
            radioButtonSlides.Text = m_ResourceManager.GetString("Slides");
            labelWhat.Text = m_ResourceManager.GetString("Print what");
            // These must be the same strings print_what holds, since the dialog selects and stores
            // items by value.
            comboBoxWhat.Items.AddRange(new object[] { m_ResourceManager.GetString("Slides"), m_ResourceManager.GetString("Handouts"),
                m_ResourceManager.GetString("Notes Pages"), m_ResourceManager.GetString("Outline View") });
            labelSlidesPerPage.Text = m_ResourceManager.GetString("Slides per page");
            // Plain digits, not localized; print_slide_per_page is matched and stored as one of
            // these exact strings, such as "6".
            comboBoxSlidesPerPage.Items.AddRange(new object[] { "1", "2", "3", "4", "6", "9" });
            labelOrder.Text = m_ResourceManager.GetString("Order");
            comboBoxOrder.Items.AddRange(new object[] { m_ResourceManager.GetString("Horizontal"), m_ResourceManager.GetString("Vertical") });
            checkBoxFrameSlides.Text = m_ResourceManager.GetString("Frame slides");
            checkBoxCommentsAndInk.Text = m_ResourceManager.GetString("Print comments and ink markup");
            labelCopies.Text = m_ResourceManager.GetString("Number of copies");
            buttonPrint.Text = m_ResourceManager.GetString("Print");
            buttonOpen.Text = m_ResourceManager.GetString("Open in Fiery Vue");
            buttonCancel.Text = m_ResourceManager.GetString("Cancel");
        }

        public void InitializePrintSettings()
        {
            ThisAddIn.FieryCommand.print_Settings printSettings = fieryCommand.GetPrintSettings();
            // A range equal to the localized "All" or "CurPage" checks that button; any other
            // value counts as a custom range and fills the text box.
            radioButtonAll.Checked = printSettings.print_range == m_ResourceManager.GetString("All");
            radioButtonCurrentSlide.Checked = printSettings.print_range == m_ResourceManager.GetString("CurPage");
            radioButtonSlides.Checked = !radioButtonAll.Checked && !radioButtonCurrentSlide.Checked;
            textBoxSlides.Text = radioButtonSlides.Checked ? printSettings.print_range : "";
            comboBoxWhat.SelectedItem = printSettings.print_what;
            comboBoxSlidesPerPage.SelectedItem = printSettings.print_slide_per_page;
            comboBoxOrder.SelectedItem = printSettings.print_order;
            checkBoxFrameSlides.Checked = printSettings.frame_slides;
            checkBoxCommentsAndInk.Checked = printSettings.print_commnets_ink_markup;
            // Value must lie between Minimum 1 and Maximum 999, or this assignment throws.
            numericUpDownCopies.Value = printSettings.print_copies;
        }

        private void StorePrintSettings()
        {
            // Starting from the current settings keeps any field not set below.
            ThisAddIn.FieryCommand.print_Settings printSettings = fieryCommand.GetPrintSettings();
            printSettings.print_range = radioButtonAll.Checked ? m_ResourceManager.GetString("All")
                : radioButtonCurrentSlide.Checked ? m_ResourceManager.GetString("CurPage") : textBoxSlides.Text;
            // SelectedItem is null when nothing is picked, and the cast then stores null.
            printSettings.print_what = (string)comboBoxWhat.SelectedItem;
            printSettings.print_slide_per_page = (string)comboBoxSlidesPerPage.SelectedItem;
            printSettings.print_order = (string)comboBoxOrder.SelectedItem;
            printSettings.frame_slides = checkBoxFrameSlides.Checked;
            printSettings.print_commnets_ink_markup = checkBoxCommentsAndInk.Checked;
            // The decimal is cast to int; Minimum and Maximum keep it between 1 and 999.
            printSettings.print_copies = (int)numericUpDownCopies.Value;
            fieryCommand.SetPrintSettings(ref printSettings);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Storing comes before the job starts, so the command works with the new values.
            StorePrintSettings();
            Close();
            fieryCommand.Print_PrintDlg();
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            StorePrintSettings();
            Close();
            fieryCommand.LaunchRave_PrintDlg();
        }
    }
}
