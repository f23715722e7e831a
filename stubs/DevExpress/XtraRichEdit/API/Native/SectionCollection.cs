// Stand-in for DevExpress SectionCollection (DevExpress.XtraRichEdit.API.Native).
using System.Collections.Generic;

namespace DevExpress.XtraRichEdit.API.Native
{
    public class SectionCollection : List<Section>
    {
    }
}
