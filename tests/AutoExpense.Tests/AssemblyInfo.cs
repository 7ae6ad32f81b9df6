using Xunit;

// The parts keep their state in static sessions (database, settings, keyboard profiles): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
