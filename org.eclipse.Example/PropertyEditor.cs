namespace org.eclipse.opencert.infra.properties.property.presentation
{
	/// <summary>The editor class the content provider binds to by name at run time.</summary>
	public sealed class PropertyEditor
	{
	}
}
