/// <summary>
/// Distinguishes two app build variants by their integer value.
/// </summary>
public enum AppType
{
    GooglePlay_iOsFree = 0,
    Amazon_iOsFull = 1
}
