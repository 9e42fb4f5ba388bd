/// <summary>
/// One slot of the player's bag, capsule bar or a hero's equipment: the item, its type, how many
/// and its upgrade rank (0 for items without ranks).
/// </summary>
public class InventoryItem
{
	public int ItemNum { get; set; }

	public int ItemType { get; set; }

	public int Qty { get; set; }

	public int UpgradeRank { get; set; }
}
