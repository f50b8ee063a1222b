using Xunit;

// The parts share the test host's folder (Application.StartupPath) for their settings and language files: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
