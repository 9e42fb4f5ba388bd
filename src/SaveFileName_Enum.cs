/// <summary>
/// Internal enum of save file names, numbered 0 to 14 by declaration order. Inserting a member
/// shifts the value of every later one.
/// </summary>
enum SaveFileName_Enum
{
    SingleValue = 0,

    UnlockThemes,

    UnlockHeros,

    ItemInventory,

    CapsuleInventory,

    UnitData,

    NormalScore_Tbl,

    InfiniteScore_Tbl,

    SuddenDeathScore_Tbl,

    ArchivementData,

    ArchivementItemReceived,

    UnlockUnits,

    MaxClearWaveCounts,

    Attend,

    SingleValue2
}
