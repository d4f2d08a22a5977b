/// <summary>
/// Character slots: 0 Ducky (free), 1 to 19 the store's characters in the order that
/// SettingPageController restores them, and 20 the bouncy theme (free).
/// </summary>
public class ThemeType
{
    public const int BOUNCY = 20;
}
