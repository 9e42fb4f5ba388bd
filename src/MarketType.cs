/// <summary>
/// Market enum with explicit values 0 to 5, one for each store.
/// </summary>
public enum MarketType
{
    Global = 0,

    Apple =1,

    GooglePlay =2,

    Chinese_360 =3,

    Chinese_91 = 4,
    
    Chinese_JAMO =5
}
