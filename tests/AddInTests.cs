namespace PowerPointAddIn.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using EFI.Rave.AddIn;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using PowerPointAddIn.Properties;
    using Stubs;
    using Xunit;

    /// <summary>
    /// Each test loads the add-in as the host does, on a five-slide presentation, with 2 green and 3 normal
    /// templates in a RaveClient folder of its own.
    /// </summary>
    public class AddInTests
    {
        /// <summary>
        /// A GUID-named folder keeps one test's templates, last template and jobs.log apart from
        /// another's.
        /// </summary>
        private readonly string home = Path.Combine(Path.GetTempPath(), "addin-tests", Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();

        public AddInTests()
        {
            Directory.CreateDirectory(home);
            // This must be set before any RaveClient is made, because its constructor reads this
            // variable to pick its folder.
            Environment.SetEnvironmentVariable("RAVE_HOME", home);
            // The stub host drops the blank line, which leaves five slides, and slide 4 is
            // Outlook.
            File.WriteAllLines(Path.Combine(home, "deck.txt"), new[] { "Welcome", "Agenda", "", "Results", "Outlook", "Questions" });
            WriteTemplates("green:Eco Duplex", "green:Eco 2-up", "normal:Glossy", "normal:Booklet", "normal:Poster");
        }

        private void WriteTemplates(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(home, "templates.txt"), lines);
        }

        private PowerPointHost Load()
        {
            PowerPointHost host = new PowerPointHost(Path.Combine(home, "deck.txt"));
            // The host finds the class marked with StartupObjectAttribute in this assembly and
            // runs Initialize, FinishInitialization and InitializeDataBindings in that order.
            host.Load(typeof(ThisAddIn).Assembly);
            return host;
        }

        private static CommandBarComboBox Combo(PowerPointHost host)
        {
            // The match accepts anything, so the first combo box found in the command bars is
            // taken.
            return host.FindControl<CommandBarComboBox>(combo => true);
        }

        /// <summary>The jobs that RaveClient logged, each as its fields by name.</summary>
        private List<Dictionary<string, string>> Jobs()
        {
            string log = Path.Combine(home, "jobs.log");
            return (File.Exists(log) ? File.ReadAllLines(log) : new string[0]).Select(line =>
            {
                string[] fields = line.Split('\t');
                // The key is the text before the first '=' and the value is everything after it.
                // The first tab-separated field is the kind, print or open.
                Dictionary<string, string> job = fields.Skip(1).ToDictionary(field => field.Split('=')[0], field => field.Substring(field.IndexOf('=') + 1));
                job["kind"] = fields[0];
                return job;
            }).ToList();
        }

        /// <summary>
        /// Runs the step while a timer answers the forms it opens: the print dialog with fill, a message box by
        /// keeping its text and closing it.
        /// </summary>
        private void WithForms(Action step, Action<Print_Dialog> fill = null)
        {
            // A Windows Forms timer ticks only while a message loop runs, as inside a modal dialog
            // or message box, so the handler acts while step() is still blocked in one.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The forms are copied with ToList, because closing a form changes OpenForms
                // during the loop.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is Print_Dialog && fill != null)
                    {
                        // Filled outside the tick, so that the timer goes on ticking in a message box the dialog opens.
                        form.BeginInvoke(fill, form);
                        // Clearing fill means the dialog is filled once per call, though it stays
                        // open across many ticks.
                        fill = null;
                    }
                    else if (form.GetType().Name == "MessageBoxForm" && form.Visible)
                    {
                        // The message box form's private msgbox_text field holds its text, which
                        // is read by reflection before the form is closed.
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                step();
            }
            finally
            {
                // Disposing in finally means a step that throws leaves no timer ticking into the
                // next call.
                timer.Dispose();
            }
        }

        private static T Control<T>(Form form, string name) where T : System.Windows.Forms.Control
        {
            // Find searches nested controls, and Single throws if the name is missing or found
            // more than once.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void LoadBuildsToolbarAtSavedPositionAndFileMenuItem()
        {
            // The position is stored as strings. A saved top of 0 is expected to become half the
            // primary screen's height, while left 15 and row 2 are kept as given.
            Settings.Default["CommandBarTop"] = "0";
            Settings.Default["CommandBarLeft"] = "15";
            Settings.Default["CommandBarRowIndex"] = "2";
            // Key 1 holds the combo index with None as 0: 0 None, 1 Eco Duplex, 2 Eco 2-up, 3
            // Glossy, 4 Booklet.
            new RaveClient().SetLastTemplate(1, 4);

            PowerPointHost host = Load();

            CommandBar bar = host.Application.CommandBars["Fiery"];
            Assert.True(bar.Visible);
            Assert.Equal(Screen.PrimaryScreen.Bounds.Height / 2, bar.Top);
            Assert.Equal(15, bar.Left);
            Assert.Equal(2, bar.RowIndex);
            Assert.Equal(new[] { "Open In Fiery VUE", "Quick Print", "Print", "Statistics" },
                bar.Controls.OfType<CommandBarButton>().Select(button => button.Caption));
            // Green templates come before normal ones, with None first and Refresh... last.
            Assert.Equal(new[] { "None", "Eco Duplex", "Eco 2-up", "Glossy", "Booklet", "Poster", "Refresh..." }, Combo(host).Items);
            Assert.Equal("Booklet", Combo(host).Text);
            Assert.NotNull(host.FindControl<CommandBarButton>(item => item.Caption == "Print with Fiery VUE"));
        }

        [Fact]
        public void UnloadSavesToolbarPosition()
        {
            PowerPointHost host = Load();
            CommandBar bar = host.Application.CommandBars["Fiery"];
            bar.Top = 123;
            bar.Left = 45;
            bar.RowIndex = 3;

            host.Unload();

            // Reload drops the in-memory values, so the assertion sees what Unload saved.
            Settings.Default.Reload();
            Assert.Equal(new[] { "123", "45", "3" }, new[] { Settings.Default.CommandBarTop, Settings.Default.CommandBarLeft, Settings.Default.CommandBarRowIndex });
        }

        [Fact]
        public void OpenConvertsInTheActiveViewsStyleWithNoTemplate()
        {
            PowerPointHost host = Load();
            host.Do("template=Glossy");
            host.Do("view=Notes");
            host.Do("Open In Fiery VUE");
            host.Do("view=Outline");
            host.Do("Open In Fiery VUE");
            host.Do("view=Normal");
            host.Do("Open In Fiery VUE");

            List<Dictionary<string, string>> jobs = Jobs();
            // The chosen Glossy is not passed on, so every open job is expected with no template,
            // not green, and one copy.
            Assert.All(jobs, job => Assert.Equal(new[] { "open", "(none)", "False", "1" }, new[] { job["kind"], job["template"], job["green"], job["copies"] }));
            // Notes pages come out portrait at 540x720, one per slide. The outline is a single
            // 612x792 page, and normal view uses the 720x540 slide size for five pages.
            Assert.Equal(new[] { "5 540x720", "1 612x792", "5 720x540" }, jobs.Select(job => job["pages"] + " " + job["size"]));
            Assert.Contains("%%BoundingBox: 0 0 540 720", File.ReadAllLines(jobs[0]["file"]));
        }

        [Fact]
        public void QuickPrintSendsOneCopyWithTheChosenGreenOrNormalTemplate()
        {
            PowerPointHost host = Load();
            host.Do("template=Booklet");
            host.Do("Quick Print");
            host.Do("template=Eco 2-up");
            host.Do("Quick Print");

            // RaveClient turns a 1-based index within the green or normal list back into a name.
            // Booklet therefore needs index 2 with green false, and Eco 2-up needs index 2 with
            // green true.
            Assert.Equal(new[] { "print Booklet False 1 5", "print Eco 2-up True 1 5" },
                Jobs().Select(job => string.Join(" ", job["kind"], job["template"], job["green"], job["copies"], job["pages"])));
        }

        [Fact]
        public void PickedTemplateIsRestoredAndRefreshReloadsTheList()
        {
            PowerPointHost host = Load();
            host.Do("template=Glossy");
            host.Unload();
            // The fresh Load reads the pick back from RaveClient's lasttemplate file, which
            // outlives the unload.
            host = Load();
            Assert.Equal("Glossy", Combo(host).Text);

            WriteTemplates("green:Eco Duplex", "green:Eco 2-up", "normal:Glossy", "normal:Booklet", "normal:Poster", "normal:Matte");
            // Choosing Refresh... rereads templates.txt, which adds Matte, while Glossy stays the
            // shown text.
            host.Do("template=Refresh...");
            Assert.Contains("Matte", Combo(host).Items);
            Assert.Equal("Glossy", Combo(host).Text);
        }

        [Fact]
        public void StoredTemplateOutsideTheListFallsBackToNoneAndAChangedListIsPushedBack()
        {
            // Index 6 lies past the five templates, where Refresh... would sit, so None is
            // expected.
            new RaveClient().SetLastTemplate(1, 6);
            PowerPointHost host = Load();
            Assert.Equal("None", Combo(host).Text);

            WriteTemplates("green:Eco Duplex", "normal:Glossy");
            // The stub sets push_template_back because templates.txt no longer matches the text
            // read at load, and the combo is expected to be rebuilt from the two-line list.
            host.Do("Quick Print");
            Assert.Equal(new[] { "None", "Eco Duplex", "Glossy", "Refresh..." }, Combo(host).Items);
        }

        [Fact]
        public void PrintDialogPrintsHandoutsOfARangeAndCancelKeepsTheSettings()
        {
            PowerPointHost host = Load();
            host.Do("template=Poster");
            WithForms(() => host.Do("Print"), dialog =>
            {
                Control<NumericUpDown>(dialog, "numericUpDownCopies").Value = 7;
                // Cancel comes after setting 7 copies, and the next dialog is expected to show 1
                // again.
                dialog.CancelButton.PerformClick();
            });
            WithForms(() => host.Do("Print"), dialog =>
            {
                Assert.Equal(1, Control<NumericUpDown>(dialog, "numericUpDownCopies").Value);
                Control<RadioButton>(dialog, "radioButtonSlides").Checked = true;
                Control<TextBox>(dialog, "textBoxSlides").Text = "2-3";
                Control<ComboBox>(dialog, "comboBoxWhat").SelectedItem = "Handouts";
                Control<ComboBox>(dialog, "comboBoxSlidesPerPage").SelectedItem = "4";
                Control<CheckBox>(dialog, "checkBoxFrameSlides").Checked = true;
                Control<NumericUpDown>(dialog, "numericUpDownCopies").Value = 2;
                Control<Button>(dialog, "buttonPrint").PerformClick();
            });

            Dictionary<string, string> job = Jobs().Single();
            // Slides 2 and 3 on a four-per-page handout fill one 612x792 page, which is printed
            // twice, and each framed slide adds one rectstroke line.
            Assert.Equal(new[] { "print", "Poster", "2", "1", "612x792" }, new[] { job["kind"], job["template"], job["copies"], job["pages"], job["size"] });
            Assert.Equal(2, File.ReadAllLines(job["file"]).Count(line => line.EndsWith("rectstroke")));
            PrintOptions options = host.Application.ActivePresentation.PrintOptions;
            Assert.Equal(PpPrintOutputType.ppPrintOutputOneSlideHandouts, options.OutputType);
            Assert.Equal(MsoTriState.msoCTrue, options.FrameSlides);
        }

        [Fact]
        public void FileMenuDialogOpensTheCurrentSlideAsANotesPage()
        {
            PowerPointHost host = Load();
            // Slide 4 is Outlook, so its title must show up in the single notes page.
            host.Do("slide=4");
            WithForms(() => host.Do("Print with Fiery VUE"), dialog =>
            {
                Control<RadioButton>(dialog, "radioButtonCurrentSlide").Checked = true;
                Control<ComboBox>(dialog, "comboBoxWhat").SelectedItem = "Notes Pages";
                Control<Button>(dialog, "buttonOpen").PerformClick();
            });

            Dictionary<string, string> job = Jobs().Single();
            Assert.Equal(new[] { "open", "1", "540x720" }, new[] { job["kind"], job["pages"], job["size"] });
            Assert.Contains(File.ReadAllLines(job["file"]), line => line.Contains("(Outlook)"));
        }

        [Fact]
        public void BadRangeShowsTheMessageAndARangeOutsideThePresentationPrintsNothing()
        {
            PowerPointHost host = Load();
            // 123456 is above 32767 and 4-9 runs past the fifth slide. Across the three ranges,
            // two message boxes and no job are expected.
            foreach (string range in new[] { "", "123456", "4-9" })
            {
                WithForms(() => host.Do("Print"), dialog =>
                {
                    Control<RadioButton>(dialog, "radioButtonSlides").Checked = true;
                    Control<TextBox>(dialog, "textBoxSlides").Text = range;
                    Control<Button>(dialog, "buttonPrint").PerformClick();
                });
            }

            Assert.Equal(new[] { "Page numbers must be between 1 to 32767", "Page numbers must be between 1 to 32767" }, messages);
            Assert.Empty(Jobs());
        }

        [Fact]
        public void WithoutAClientThePrintDialogOpensWithItsDefaults()
        {
            // With RAVE_HOME pointing at a file, Directory.CreateDirectory throws in RaveClient's
            // constructor, so the add-in loads without a client.
            Environment.SetEnvironmentVariable("RAVE_HOME", Path.Combine(home, "deck.txt"));
            PowerPointHost host = null;
            // Load runs inside WithForms because the failure is shown in a message box.
            WithForms(() => host = Load());
            WithForms(() => host.Do("Print"), dialog =>
            {
                Assert.Equal(1, Control<NumericUpDown>(dialog, "numericUpDownCopies").Value);
                dialog.CancelButton.PerformClick();
            });

            Assert.StartsWith("Problem Creating Rave Client", messages.Single());
        }

        [Fact]
        public void StatisticsShowsGreenJobsAndPagesBesideAllPrinted()
        {
            PowerPointHost host = Load();
            host.Do("template=Eco Duplex");
            host.Do("Quick Print");
            host.Do("template=Glossy");
            host.Do("Quick Print");
            WithForms(() => host.Do("Statistics"));

            // Eco Duplex is green with 5 pages and Glossy is normal with 5, which gives 1 of 2
            // jobs and 5 of 10 pages.
            Assert.Equal(new[] { "1 of 2 print jobs and 5 of 10 printed pages used a green template." }, messages);
        }
    }
}
