// The tests open forms and start the stand-in servers on fixed local ports: they run one class at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
