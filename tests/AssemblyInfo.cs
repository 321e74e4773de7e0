using Xunit;

// The tests share the editor's input and output, the open documents and the current project.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
