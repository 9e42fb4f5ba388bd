/// <summary>
/// Enum choosing between two view modes, TOP (0) and CENTER (1), for the achievement event popup.
/// </summary>
public enum AchievementEventPopupViewMode_Enum{
    TOP,
    CENTER
}
