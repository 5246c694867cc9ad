// Stand-in for PowerPoint's object model (Microsoft.Office.Interop.PowerPoint), the host program: only the
// members the add-in and the converter call. A presentation is read from a plain text file, one slide a
// non-blank line (its title), and the host has its "Menu Bar" with a "File" popup.
namespace Microsoft.Office.Interop.PowerPoint
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.Office.Core;

    public enum PpViewType { ppViewNotesPage = 3, ppViewOutline = 6, ppViewNormal = 9 }
    public enum PpPrintOutputType { ppPrintOutputSlides = 1, ppPrintOutputNotesPages = 5, ppPrintOutputOutline = 6, ppPrintOutputOneSlideHandouts = 10 }
    public enum PpPrintHandoutOrder { ppPrintHandoutVerticalFirst = 1, ppPrintHandoutHorizontalFirst = 2 }
    public enum PpPrintRangeType { ppPrintAll = 1, ppPrintCurrent = 3, ppPrintSlideRange = 4 }

    public class Application
    {
        public LanguageSettings LanguageSettings = new LanguageSettings();
        public Presentation ActivePresentation;
        public DocumentWindow ActiveWindow = new DocumentWindow();
        public CommandBars CommandBars = new CommandBars();

        public Application(string presentationFile)
        {
            ActivePresentation = new Presentation
            {
                Name = Path.GetFileName(presentationFile),
                Slides = File.ReadAllLines(presentationFile).Select(line => line.Trim()).Where(line => line.Length > 0).ToList()
            };
            CommandBar menuBar = CommandBars.Add("Menu Bar", MsoBarPosition.msoBarTop, true, false);
            menuBar.Controls.Add(MsoControlType.msoControlPopup, null, null, null, false).Caption = "File";
        }
    }

    public class Presentation
    {
        public string Name;
        /// <summary>The slides' titles, slide 1 first.</summary>
        public List<string> Slides;
        public float SlideWidth = 720;
        public float SlideHeight = 540;
        public PrintOptions PrintOptions = new PrintOptions();
    }

    public class PrintOptions
    {
        public PpPrintOutputType OutputType = PpPrintOutputType.ppPrintOutputSlides;
        public PpPrintHandoutOrder HandoutOrder = PpPrintHandoutOrder.ppPrintHandoutHorizontalFirst;
        public MsoTriState FrameSlides = MsoTriState.msoFalse;
        public string ActivePrinter;
    }

    public class DocumentWindow
    {
        public PpViewType ViewType = PpViewType.ppViewNormal;
        /// <summary>The current slide, 1-based.</summary>
        public int SlideIndex = 1;
    }

    public interface PrintRanges
    {
        void ClearAll();
        PrintRange Add(int Start, int End);
    }

    public interface PrintRange
    {
    }
}
