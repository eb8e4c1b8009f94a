using Xunit;

// WinForms under Mono runs one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
