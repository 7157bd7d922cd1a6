using System.Collections.Generic;

/// <summary>
/// The keeper's items, one stack per item.
/// </summary>
public class Inventory
{
	public List<InventoryItem> Items = new List<InventoryItem>();

	public List<InventoryItem> Eggs { get { return Items.FindAll(i => i.Egg != null); } }

	public void AddItem(BaseItem item, int quantity)
	{
		InventoryItem stack = Items.Find(i => i.Item == item);
		if (stack == null)
		{
			stack = new InventoryItem();
			stack.Item = item;
			Items.Add(stack);
		}
		stack.Quantity += quantity;
	}

	/// <summary>
	/// An emptied stack leaves the inventory.
	/// </summary>
	public void RemoveItem(BaseItem item, int quantity)
	{
		InventoryItem stack = Items.Find(i => i.Item == item);
		stack.Quantity -= quantity;
		if (stack.Quantity <= 0)
		{
			Items.Remove(stack);
		}
	}
}
