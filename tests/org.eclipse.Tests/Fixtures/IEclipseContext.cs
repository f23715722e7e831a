namespace org.eclipse.e4.core.contexts
{
	/// <summary>The context interface the workbench helpers bind to by name at run time.</summary>
	public interface IEclipseContext
	{
		object get(string name);
	}
}
