/// <summary>
/// Data object of the test script TestDataScript; nothing reads a member of it.
/// </summary>
[System.Serializable]
public class Data
{
}
