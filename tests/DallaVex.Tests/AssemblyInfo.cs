// The tests point the app's static service addresses (Keys) at their own backend: run them one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
