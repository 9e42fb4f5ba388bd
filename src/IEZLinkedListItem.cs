/// <summary>
/// Lets an item of type T carry its own prev and next links for use in a linked list.
/// </summary>
public interface IEZLinkedListItem<T>
{
    T prev { get; set; }
    T next { get; set; }
}
