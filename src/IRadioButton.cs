/// <summary>
/// Minimal radio button contract: a settable bool value and a name.
/// </summary>
public interface IRadioButton
{
    bool Value { get; set; }
    string name { get; set; }
}
