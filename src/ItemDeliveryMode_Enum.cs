/// <summary>
/// Two item delivery modes: Normal is 0, Shop is 1.
/// </summary>
public enum ItemDeliveryMode_Enum
{
    Normal = 0,

    Shop
}
