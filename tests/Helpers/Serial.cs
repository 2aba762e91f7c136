// The parts share process-wide state (Application.OpenForms, the AutoCAD stand-in's drawing, static
// settings, the "DetailPipe" name), so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
