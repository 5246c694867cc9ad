// Stand-in for the maker's converter library (officeconvert11 and its options): a small working replacement
// that writes the active presentation as a PostScript file, one page per slide, handout page, notes page or
// outline page.
namespace EFI.Rave.AddIn
{
    public enum PowerPointConvertStyle { PowerPointConvertStyleSlides, PowerPointConvertStyleHandouts, PowerPointConvertStyleNotesPages, PowerPointConvertStyleOutline }
    public enum PowerPointConvertSubject { PowerPointConvertSubjectAll, PowerPointConvertSubjectCurrentPage, PowerPointConvertSubjectCustomPage }
    public enum PowerPointOrder { PowerPointOrderHorizontal, PowerPointOrderVertical }

    public class PowerPointConvertOptions
    {
        public string outputName;
        public PowerPointConvertStyle style;
        public PowerPointConvertSubject subject;
        /// <summary>1-based slide numbers of a custom range.</summary>
        public int from;
        public int to;
        public int slidesPerPage = 1;
        public PowerPointOrder order;
        public bool frameSlides;
        public bool printCommentsAndMarkup;
        /// <summary>Set by the converter: the page size in points.</summary>
        public float outputWidth;
        public float outputHeight;
        public bool FitToOverrideSize;
    }
}

namespace officeconvert11
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using EFI.Rave.AddIn;
    using Microsoft.Office.Interop.PowerPoint;

    public static class OfficeConvert
    {
        private const float Margin = 36;
        private const int OutlineLinesPerPage = 40;

        /// <summary>Returns 1 when the file is written, 0 when the slides asked for lie outside the presentation.</summary>
        public static int ConvertPowerPoint(Application app, PowerPointConvertOptions opts)
        {
            Presentation presentation = app.ActivePresentation;
            int first = 1, last = presentation.Slides.Count;
            if (opts.subject == PowerPointConvertSubject.PowerPointConvertSubjectCurrentPage)
                first = last = app.ActiveWindow.SlideIndex;
            else if (opts.subject == PowerPointConvertSubject.PowerPointConvertSubjectCustomPage)
            {
                first = opts.from;
                last = opts.to;
            }
            if (first < 1 || last > presentation.Slides.Count || first > last)
                return 0;

            float width = 612, height = 792;
            if (opts.style == PowerPointConvertStyle.PowerPointConvertStyleSlides)
            {
                width = presentation.SlideWidth;
                height = presentation.SlideHeight;
            }
            else if (opts.style == PowerPointConvertStyle.PowerPointConvertStyleNotesPages)
            {
                width = presentation.SlideHeight;
                height = presentation.SlideWidth;
            }
            List<StringBuilder> pages = new List<StringBuilder>();
            float slideRatio = presentation.SlideHeight / presentation.SlideWidth;
            for (int slide = first; slide <= last; slide++)
            {
                string title = presentation.Slides[slide - 1];
                int i = slide - first;
                switch (opts.style)
                {
                    case PowerPointConvertStyle.PowerPointConvertStyleSlides:
                        DrawSlide(NewPage(pages), title, 0, 0, width, height, opts.frameSlides);
                        break;
                    case PowerPointConvertStyle.PowerPointConvertStyleNotesPages:
                        StringBuilder notesPage = NewPage(pages);
                        float slideWidth = width - 2 * Margin;
                        DrawSlide(notesPage, title, Margin, height - Margin - slideWidth * slideRatio, slideWidth, slideWidth * slideRatio, opts.frameSlides);
                        notesPage.AppendFormat(CultureInfo.InvariantCulture, "/Helvetica findfont 12 scalefont setfont {0} {1} moveto (Slide {2}) show\n", Margin, height / 2 - 2 * Margin, slide);
                        break;
                    case PowerPointConvertStyle.PowerPointConvertStyleHandouts:
                        int perPage = Math.Max(1, opts.slidesPerPage);
                        int columns = perPage <= 3 ? 1 : perPage <= 6 ? 2 : 3;
                        int rows = (perPage + columns - 1) / columns;
                        int cell = i % perPage;
                        int column = opts.order == PowerPointOrder.PowerPointOrderHorizontal ? cell % columns : cell / rows;
                        int row = opts.order == PowerPointOrder.PowerPointOrderHorizontal ? cell / columns : cell % rows;
                        StringBuilder handoutPage = cell == 0 ? NewPage(pages) : pages[pages.Count - 1];
                        float cellWidth = (width - 2 * Margin) / columns, cellHeight = (height - 2 * Margin) / rows;
                        float boxWidth = Math.Min(cellWidth - Margin / 2, (cellHeight - Margin / 2) / slideRatio);
                        DrawSlide(handoutPage, title, Margin + column * cellWidth + (cellWidth - boxWidth) / 2,
                            height - Margin - (row + 1) * cellHeight + (cellHeight - boxWidth * slideRatio) / 2, boxWidth, boxWidth * slideRatio, opts.frameSlides);
                        break;
                    default:
                        StringBuilder outlinePage = i % OutlineLinesPerPage == 0 ? NewPage(pages) : pages[pages.Count - 1];
                        outlinePage.AppendFormat(CultureInfo.InvariantCulture, "/Helvetica findfont 14 scalefont setfont {0} {1} moveto ({2}  {3}) show\n",
                            Margin, height - Margin - 18 * (i % OutlineLinesPerPage + 1), slide, Escape(title));
                        break;
                }
            }

            StringBuilder file = new StringBuilder();
            file.Append("%!PS-Adobe-3.0\n");
            file.AppendFormat("%%Title: {0}\n", presentation.Name);
            file.AppendFormat("%%Pages: {0}\n", pages.Count);
            file.AppendFormat(CultureInfo.InvariantCulture, "%%BoundingBox: 0 0 {0} {1}\n", (int)width, (int)height);
            file.Append("%%EndComments\n/center { moveto dup stringwidth pop 2 div neg 0 rmoveto show } def\n");
            for (int page = 0; page < pages.Count; page++)
                file.AppendFormat("%%Page: {0} {0}\n{1}showpage\n", page + 1, pages[page]);
            file.Append("%%EOF\n");
            File.WriteAllText(opts.outputName, file.ToString());
            opts.outputWidth = width;
            opts.outputHeight = height;
            return 1;
        }

        private static StringBuilder NewPage(List<StringBuilder> pages)
        {
            pages.Add(new StringBuilder());
            return pages[pages.Count - 1];
        }

        /// <summary>A slide drawn at x, y (lower left) in the given size: its title centred near the top, and a frame when asked.</summary>
        private static void DrawSlide(StringBuilder page, string title, float x, float y, float width, float height, bool frame)
        {
            float fontSize = height / 12;
            page.AppendFormat(CultureInfo.InvariantCulture, "/Helvetica findfont {0} scalefont setfont ({1}) {2} {3} center\n",
                fontSize, Escape(title), x + width / 2, y + height - 3 * fontSize);
            if (frame)
                page.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} {2} {3} rectstroke\n", x, y, width, height);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
    }
}
