using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit.Sdk;

// The parts share process-wide state (Application.OpenForms, the AutoCAD stand-in's drawing, static
// settings, the "DetailPipe" name), so the tests run one at a time, and the windows a test leaves
// open are disposed after it (disposing runs no FormClosing: no later test meets their questions).
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Tests.DisposeOpenForms]

namespace Tests
{
    [System.AttributeUsage(System.AttributeTargets.Assembly | System.AttributeTargets.Class | System.AttributeTargets.Method)]
    public class DisposeOpenForms : BeforeAfterTestAttribute
    {
        public override void After(MethodInfo methodUnderTest)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }
}
