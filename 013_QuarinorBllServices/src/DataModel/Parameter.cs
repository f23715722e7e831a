/*
 * Name, type name and optional flag of one endpoint method parameter.
 */
namespace Quarinor.Bll.Services.DataModel
{
    public class Parameter
    {
        public string type;
        public string name;
        public bool isOptional;
    }
}
