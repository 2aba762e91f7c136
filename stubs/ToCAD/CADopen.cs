// Stand-in for Basict.CADopen, the program's second bridge to AutoCAD through COM (attach, pick a
// point, send a Lisp command, minimise). It joins the ToCAD in-memory drawing: the point is the
// next answer in Apption.Input, the command is kept in Document.Commands.
using ToCAD;

namespace Basict
{
    public static class CADopen
    {
        public static bool 连接CAD() { return Apption.Connect(true, true); }

        /// <summary>A picked point, or null when the pick is cancelled.</summary>
        public static double[] GetPoint(string prompt) { return Utility.GetPoint(prompt); }

        public static void Command(string lisp) { Document.SendCommand(lisp); }

        public static void MinCAD() { Apption.MinWindow(); }
    }
}
