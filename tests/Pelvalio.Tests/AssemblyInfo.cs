using Xunit;

// The upgrade library keeps its logger, registry browser and report in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
