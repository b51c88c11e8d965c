/// <summary>
/// Banner sizes; the tests expect Empty to show no ad at all.
/// </summary>
public enum MyBannerSizeEnum
{
    Empty,
    Banner
}
