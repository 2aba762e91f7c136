// Stand-in for ToCAD, the program's wrapper over AutoCAD driven through COM (AcadApplication,
// AcadDocument, ModelSpace, AcadUtility, AcadSelectionSet). AutoCAD is not here: this is a plain
// in-memory drawing. What the program adds is kept in Document.ModelSpace and can be listed;
// points, picks and selections are answered, in order, from Apption.Input (what a test or example
// put into it). An empty queue or an answer of another kind is a cancelled prompt.
using System.Collections.Generic;

namespace ToCAD
{
    /// <summary>The AutoCAD application (AcadApplication).</summary>
    public static partial class Apption
    {
        /// <summary>Answers the user would give, in order: double[] point, Entity picked,
        /// IEnumerable&lt;Entity&gt; selected, string typed, number typed.</summary>
        public static Queue<object> Input = new Queue<object>();
        /// <summary>False stands for "no AutoCAD running".</summary>
        public static bool Running = true;
        public static object CadObj;
        public static bool Visible = true;

        public static bool Connect(bool visible, bool attach)
        {
            if (!Running) return false;
            CadObj = Document.ModelSpace;
            Visible = visible;
            return true;
        }

        public static void MinWindow() { Visible = false; }

        public static void SetForegroundWindow(int handle) { }

        /// <summary>Next answer when it is a T, else null (the prompt was cancelled). A cancel
        /// consumes the answer, as a user's Enter would.</summary>
        internal static T Next<T>() where T : class
        {
            return Input.Count == 0 ? null : Input.Dequeue() as T;
        }
    }
}
