/*
 * Base for external plugins that need the caller's context: SetContext stores the session, which
 * is null when it is not a SesNextSession, along with optional module and element ids.
 */
using Cake.EngineManagement;
using Quasator.Next.Domain.Services.Llm;
using Quasator.Next.Infrastructure.Session;

namespace Quasator.Next.Infrastructure.Services.Sherlock.Plugins
{
	public abstract class BasePlugin : ISherlockExternalPlugin
	{
		public SesNextSession Session { get; private set; }
		public int? ModuleId { get; private set; }
		public int? ElementId { get; private set; }
		public BasePlugin()
		{
		}
		public void SetContext(
			BaseCakeSession session,
			int? moduleId,
			int? elementId)
		{
			this.Session = session as SesNextSession;
			this.ModuleId = moduleId;
			this.ElementId = elementId;
		}
	}
}
