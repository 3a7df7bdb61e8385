// The Windows Forms of Mono (libgdiplus, fontconfig) crash when test classes show forms on several threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
