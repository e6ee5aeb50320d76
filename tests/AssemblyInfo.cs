// Unity's statics are global, so tests do not run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
