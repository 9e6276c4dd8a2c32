using Xunit;

// The client keeps its state in statics (WinFmApp, DrawComm) and WinForms wants one UI thread, so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
