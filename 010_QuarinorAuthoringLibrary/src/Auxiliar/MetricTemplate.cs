/*
 * Plain data holder for a metric template, kept as three public fields: code, name and
 * description.
 */
namespace Quarinor.Authoring.Library.Auxiliar
{
    /// <summary>
    /// The MetricTemplate class.
    /// </summary>
    public class MetricTemplate
    {
        public int metricTemplateCode;
        public string metricTemplateName;
        public string metricTemplatDescription;
    }
}
