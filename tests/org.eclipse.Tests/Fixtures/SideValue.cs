namespace org.eclipse.e4.ui.model.application.ui
{
	/// <summary>The side enum the workbench helpers read by name at run time.</summary>
	public sealed class SideValue
	{
		public static readonly SideValue LEFT = new SideValue();
	}
}
