// Stand-in for Itenso RTF's RtfInterpreterTool: builds the interpreted document of an RTF text.
using Itenso.Rtf.Interpreter;

namespace Itenso.Rtf.Support
{
    public static class RtfInterpreterTool
    {
        public static IRtfDocument BuildDoc(string rtfText)
        {
            return new RtfInterpreter().Interpret(rtfText);
        }
    }
}
