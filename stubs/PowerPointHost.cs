// Stand-in for the host's part: what PowerPoint and the VSTO runtime do to load and unload an add-in, and the
// user's steps in the host (click a control by its caption, pick a template, change the view or the slide).
namespace Stubs
{
    using System;
    using System.Linq;
    using System.Reflection;
    using Microsoft.Office.Core;
    using Microsoft.Office.Interop.PowerPoint;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public class PowerPointHost : IRuntimeServiceProvider, IHostItemProvider
    {
        public readonly Application Application;
        private IStartup addIn;

        public PowerPointHost(string presentationFile)
        {
            Application = new Application(presentationFile);
        }

        /// <summary>Hands out the host item provider only; without a cached data provider the add-in skips the cache.</summary>
        public object GetService(Type serviceType)
        {
            return serviceType == typeof(IHostItemProvider) ? this : null;
        }

        public void GetHostObject(string primaryType, string primaryCookie, out object hostObject)
        {
            hostObject = Application;
        }

        /// <summary>Creates the assembly's startup object and runs it through the runtime's three steps.</summary>
        public void Load(Assembly addInAssembly)
        {
            Type startupType = addInAssembly.GetTypes().First(type => type.IsDefined(typeof(StartupObjectAttribute), false));
            addIn = (IStartup)Activator.CreateInstance(startupType, (IRuntimeServiceProvider)this);
            addIn.Initialize();
            addIn.FinishInitialization();
            addIn.InitializeDataBindings();
        }

        public void Unload()
        {
            addIn.OnShutdown();
        }

        /// <summary>A control's caption anywhere in the command bars, the File menu's items included.</summary>
        public T FindControl<T>(Func<T, bool> match) where T : CommandBarControl
        {
            return Application.CommandBars.SelectMany(bar => bar.Controls)
                .SelectMany(control => control is CommandBarPopup ? ((CommandBarPopup)control).Controls : new CommandBarControls { control })
                .OfType<T>().First(match);
        }

        /// <summary>One step: a caption clicks that button; view=Notes|Outline|Normal, slide=N, template=item.</summary>
        public void Do(string step)
        {
            Console.WriteLine("> " + step);
            string[] parts = step.Split(new[] { '=' }, 2);
            if (parts.Length == 1)
                FindControl<CommandBarButton>(button => button.Caption == step).Execute();
            else if (parts[0] == "view")
                Application.ActiveWindow.ViewType = parts[1] == "Notes" ? PpViewType.ppViewNotesPage
                    : parts[1] == "Outline" ? PpViewType.ppViewOutline : PpViewType.ppViewNormal;
            else if (parts[0] == "slide")
                Application.ActiveWindow.SlideIndex = int.Parse(parts[1]);
            else if (parts[0] == "template")
                FindControl<CommandBarComboBox>(combo => combo.Items.Contains(parts[1])).Choose(parts[1]);
            else
                throw new ArgumentException("Unknown step: " + step);
        }
    }
}
