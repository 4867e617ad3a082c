using Xunit;

// Forms made on several threads crash or hang the Mono test host when collections run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
