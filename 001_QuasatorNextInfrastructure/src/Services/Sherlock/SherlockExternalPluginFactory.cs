/*
 * Returns the injected plugins as plain objects for the LLM configuration after giving each one
 * the same session, module and element context.
 */
using Cake.EngineManagement;
using Quasator.Next.Domain.Services.Llm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quasator.Next.Infrastructure.Services.Sherlock
{
	public class SherlockExternalPluginFactory : ISherlockExternalPluginFactory
	{
		private readonly IEnumerable<ISherlockExternalPlugin> _plugins;

		public SherlockExternalPluginFactory(IEnumerable<ISherlockExternalPlugin> plugins)
		{
			_plugins = plugins ?? throw new ArgumentNullException(nameof(plugins));
		}

		public object[] CreatePlugins(
			BaseCakeSession? session = null,
			int? moduleId = null,
			int? elementId = null)
		{
			// Context is set on the plugins this factory holds before they are returned, so each
			// returned object carries the arguments of this call.
			foreach (var plugin in _plugins)
			{
				plugin.SetContext(session, moduleId, elementId);
			}

			return _plugins.Cast<object>().ToArray();
		}
	}
}
