/// <summary>
/// Language enum: SimplifiedChinese 0, TraditionalChinese 1, English 2.
/// </summary>
public enum LanguageType
{
    SimplifiedChinese = 0,

    TraditionalChinese,

    English
}
