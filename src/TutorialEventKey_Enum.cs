/// <summary>
/// Tutorial event keys with implicit values from Sword at 0 to Unit at 21. Inserting a member
/// renumbers every member after it.
/// </summary>
public enum TutorialEventKey_Enum
{
    Sword,

    Bow,

    Magic,

    Hero,

    ClassChange,

    UnitLevelUp,

    UnitSell,

    Range,

    Popup_Yes, 

    Popup_No, 

    CloseUI,

    GuideLine,

    NextWave,

    Speed ,

    Pause,

    UseItem,

    TouchUICount, //터치 횟수

    WaveFinish,

    Tile,

    TutorialStart,

    BoxItem,

    Unit
}
