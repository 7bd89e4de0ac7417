// The game keeps its singletons in statics: tests start it one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
