using Xunit;

// The program keeps one static session (BeltaRo.mySession) per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
