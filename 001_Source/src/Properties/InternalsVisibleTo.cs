// The tests (tests/Lantavex.Tests) reach the internal classes of the jobs they test (the ANR watchdog and
// storage, the native crash storage).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Lantavex.Tests")]
