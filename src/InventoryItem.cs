/// <summary>
/// A stack of one item.
/// </summary>
public class InventoryItem : IMenuListDisplayable
{
	public BaseItem Item;
	public int Quantity;

	public Egg Egg { get { return Item as Egg; } }

	public string GetName()
	{
		return Item.GetName();
	}
}
