using org.eclipse.e4.ui.model.application.ui;
using org.eclipse.Tests.Fixtures;
using org.eclipse.ui.@internal;
using Xunit;

namespace org.eclipse.Tests
{
	public class WorkbenchWindowTests
	{
		[Fact]
		public void HelpersBindToTheNamedMembers()
		{
			MapContext context = new MapContext();
			context.Values["activePart"] = "editor";

			Assert.Equal("editor", WorkbenchWindow.GetContextValue(context, "activePart"));
			Assert.Null(WorkbenchWindow.GetContextValue(context, "other"));
			Assert.Same(SideValue.LEFT, WorkbenchWindow.GetLeftSide());
		}

		[Fact]
		public void AnAbsentClassFailsOnFirstUse()
		{
			var e = Assert.Throws<java.lang.NoClassDefFoundError>(() => WorkbenchWindow.GetMenuClass());

			Assert.Equal("org/eclipse/e4/ui/model/application/ui/menu/MMenu", e.Message);
		}
	}
}
