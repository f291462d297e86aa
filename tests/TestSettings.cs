using Xunit;

// Mono's WinForms takes one UI thread at a time: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
