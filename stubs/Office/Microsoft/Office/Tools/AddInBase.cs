// Stand-in for Microsoft.Office.Tools.AddInBase (VSTO, not served): the base of an add-in's
// ThisAddIn. The host creates the add-in, calls Initialize, FinishInitialization and OnStartup,
// asks it for its ribbons, and calls OnShutdown when Word closes.
using System;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class AddInBase
    {
        private IRibbonExtension[] ribbonObjects;

        public AddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            HostContext = serviceProvider;
            Identifier = identifier;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        public string Identifier { get; }

        protected IServiceProvider HostContext { get; }

        public virtual void Initialize()
        {
        }

        public virtual void FinishInitialization()
        {
        }

        public virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The host's object of the given type (the Word application for "Application").
        /// </summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)HostContext.GetService(type);
        }

        protected virtual IRibbonExtension[] CreateRibbonObjects()
        {
            return new IRibbonExtension[0];
        }

        /// <summary>
        /// The add-in's ribbons, made once when the host first asks.
        /// </summary>
        internal IRibbonExtension[] GetRibbonObjects()
        {
            if (ribbonObjects == null)
            {
                ribbonObjects = CreateRibbonObjects();
            }
            return ribbonObjects;
        }
    }
}
