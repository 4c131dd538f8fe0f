using Xunit;

// The programs keep fixed temporary file names and one GUI thread: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
