// Stand-in for the VSTO runtime (Microsoft.VisualStudio.Tools.Applications.Runtime, Microsoft.Office.Tools),
// which hosts the add-in inside the host program: only the members the add-in calls.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public readonly int Index;

        public StartupObjectAttribute(int index)
        {
            Index = index;
        }
    }

    public interface IStartup
    {
        void Initialize();
        void FinishInitialization();
        void InitializeDataBindings();
        void OnShutdown();
    }

    public interface IRuntimeServiceProvider
    {
        object GetService(Type serviceType);
    }

    public interface IHostItemProvider
    {
        void GetHostObject(string primaryType, string primaryCookie, out object hostObject);
    }

    public interface ICachedDataProvider
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Tools
{
    using System;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public class AddIn
    {
        public event EventHandler Startup;
        public event EventHandler Shutdown;

        /// <summary>
        /// This stub drops every argument, so no host item provider, service provider, cookie or
        /// identifier is kept; the VSTO runtime's own AddIn keeps them to reach its host.
        /// </summary>
        protected AddIn(IHostItemProvider hostItemProvider, IRuntimeServiceProvider runtimeCallback, string primaryCookie, object container, string identifier)
        {
        }

        protected virtual void OnStartup()
        {
            if (Startup != null)
                Startup(this, EventArgs.Empty);
        }

        public virtual void OnShutdown()
        {
            if (Shutdown != null)
                Shutdown(this, EventArgs.Empty);
        }

        /// <summary>The runtime has no components of its own to initialize here.</summary>
        protected void BeginInit()
        {
        }

        protected void EndInit()
        {
        }
    }
}
