// Every test changes the current directory and opens WinForms dialogs: test classes run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
