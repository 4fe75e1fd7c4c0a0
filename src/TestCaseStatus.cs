namespace SoapPanda
{
    /// <summary>
    /// Different possible modes of test case
    /// </summary>
    public enum TestCaseStatus { ReadyToRun = 0, InProgress = 1, Failed = 2, Passed = 3 };
}
