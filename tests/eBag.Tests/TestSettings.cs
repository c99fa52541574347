using Xunit;

// The program's singletons (WebSocketInstance, MessageHelper on port 28086, the UDP links) are
// shared by several test classes: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
