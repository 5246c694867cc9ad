/*
 * Builds the add-in's controls on the host's command bars: four buttons and a template drop-down
 * on commandBarFiery, and a print item at the end of the File menu. Each control is kept in a
 * field of the partial class and wired to one of its handlers. AddFieryControls needs
 * commandBarFiery to exist before it runs, and AddFieryMenuControls needs the host's menu bar to
 * hold a File popup.
 */
namespace PowerPointAddIn
{
    using Microsoft.Office.Core;

    public sealed partial class ThisAddIn
    {
        public partial class FieryCommand
        {
            /// <summary>
            /// The toolbar's buttons with built-in icons, then the template combo filled from the client.
            /// </summary>
            public void AddFieryControls()
            {
                cbButtonOpenInRave = CreateCommandBarButton(FIERY_OPEN_VUE, 23, null, null, new _CommandBarButtonEvents_ClickEventHandler(OnOpenInRaveClick));
                cbButtonQuickPrint = CreateCommandBarButton(FIERY_QUICK_PRINT, 2521, null, null, new _CommandBarButtonEvents_ClickEventHandler(OnQuickPrintClick));
                cbButtonPrint = CreateCommandBarButton(FIERY_PRINT, 4, null, null, new _CommandBarButtonEvents_ClickEventHandler(OnPrintClick));
                cbButtonGreen = CreateCommandBarButton(S_STATISTICS, 433, null, null, new _CommandBarButtonEvents_ClickEventHandler(OnGreenClick));

                // Missing.Value leaves the optional Id, Parameter and Before arguments at the
                // host's defaults.
                object missing = System.Reflection.Missing.Value;
                // The cast holds because the dropdown control type yields a combo box.
                cbComboBoxTemplates = (CommandBarComboBox)commandBarFiery.Controls.Add(MsoControlType.msoControlDropdown, missing, missing, missing, Temporary: true);
                cbComboBoxTemplates.Change += new _CommandBarComboBoxEvents_ChangeEventHandler(combobox_Change);
                fillTemplateCombo();
            }

            /// <summary>
            /// Adds "Print with ..." to the File menu of the host's menu bar.
            /// </summary>
            public void AddFieryMenuControls()
            {
                object missing = System.Reflection.Missing.Value;
                // If the host has no "Menu Bar" or no "File" control, the lookup fails here,
                // before any item is added.
                MainMenuBar = application.CommandBars["Menu Bar"];
                CommandBarPopup fileMenu = (CommandBarPopup)MainMenuBar.Controls["File"];
                MenuBarItemPrint = (CommandBarButton)fileMenu.Controls.Add(MsoControlType.msoControlButton, missing, missing, missing, Temporary: true);
                MenuBarItemPrint.Caption = FIERY_PRINT_VUE;
                MenuBarItemPrint.Click += new _CommandBarButtonEvents_ClickEventHandler(OnPrintClickMenu);
            }
        }
    }
}
