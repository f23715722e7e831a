// Stand-in for Fluent.Ribbon: its XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("urn:fluent-ribbon", "Fluent")]
