// The Unity stand-in keeps one scene and one frame loop per process, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
