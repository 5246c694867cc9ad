// Stand-in for Office's command bars (Microsoft.Office.Core), a part of the host program: only the members
// the add-in calls, and the host's part of a click (Execute) and of a user's pick in a combo box (Choose).
namespace Microsoft.Office.Core
{
    using System.Collections.Generic;
    using System.Globalization;

    public enum MsoBarPosition { msoBarTop = 1 }
    public enum MsoControlType { msoControlButton = 1, msoControlDropdown = 3, msoControlPopup = 10 }
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1 }
    public enum MsoAppLanguageID { msoLanguageIDUI = 2 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);
    public delegate void _CommandBarComboBoxEvents_ChangeEventHandler(CommandBarComboBox Ctrl);

    public class LanguageSettings
    {
        /// <summary>The host's UI language is the machine's.</summary>
        public int get_LanguageID(MsoAppLanguageID id)
        {
            return CultureInfo.CurrentUICulture.LCID;
        }
    }

    public class CommandBars : List<CommandBar>
    {
        public CommandBar Add(object Name, object Position, object MenuBar, object Temporary)
        {
            CommandBar bar = new CommandBar { Name = (string)Name };
            Add(bar);
            return bar;
        }

        public CommandBar this[object Name]
        {
            // An unknown name gives null here, while Office raises an error.
            get { return Find(bar => bar.Name == (string)Name); }
        }
    }

    public class CommandBar
    {
        public string Name;
        public bool Visible;
        public int Top;
        public int Left;
        public int RowIndex;
        public CommandBarControls Controls = new CommandBarControls();
    }

    public class CommandBarControls : List<CommandBarControl>
    {
        /// <summary>
        /// Id, Before and Temporary are ignored: each control is appended, while Office copies a
        /// built-in control for Id and inserts ahead of Before.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary)
        {
            CommandBarControl control;
            switch ((MsoControlType)Type)
            {
                case MsoControlType.msoControlDropdown: control = new CommandBarComboBox(); break;
                case MsoControlType.msoControlPopup: control = new CommandBarPopup(); break;
                default: control = new CommandBarButton(); break;
            }
            Add(control);
            return control;
        }

        public CommandBarControl this[object Caption]
        {
            // An unknown caption gives null here, while Office raises an error.
            get { return Find(control => control.Caption == (string)Caption); }
        }
    }

    public class CommandBarControl
    {
        public string Caption;
    }

    public class CommandBarButton : CommandBarControl
    {
        public int FaceId;
        public stdole.IPictureDisp Picture;
        public stdole.IPictureDisp Mask;
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        /// <summary>The user clicks the button.</summary>
        public void Execute()
        {
            bool cancelDefault = false;
            if (Click != null)
                Click(this, ref cancelDefault);
        }
    }

    public class CommandBarComboBox : CommandBarControl
    {
        public readonly List<string> Items = new List<string>();
        /// <summary>1-based; 0 selects nothing. Setting it from code raises no Change.</summary>
        public int ListIndex;
        public event _CommandBarComboBoxEvents_ChangeEventHandler Change;

        public string Text
        {
            get { return ListIndex >= 1 && ListIndex <= Items.Count ? Items[ListIndex - 1] : ""; }
        }

        public void AddItem(string Text, object Index)
        {
            // Index must be given here; in Office it is optional and the item is appended when it
            // is missing.
            Items.Insert((int)Index - 1, Text);
        }

        public void Clear()
        {
            Items.Clear();
            ListIndex = 0;
        }

        /// <summary>The user picks an item, which raises Change.</summary>
        public void Choose(string item)
        {
            ListIndex = Items.IndexOf(item) + 1;
            if (Change != null)
                Change(this);
        }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarControls Controls = new CommandBarControls();
    }
}
