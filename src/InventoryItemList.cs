using System.Collections.Generic;

/// <summary>
/// The catalogue of every item in the game.
/// </summary>
public class InventoryItemList
{
	static Dictionary<string, System.Type> itemTypes;

	/// <summary>
	/// A new instance of every item, in the order the crafting tabs list them.
	/// </summary>
	public static List<Inventory_Item> GetAllItems()
	{
		return new List<Inventory_Item> {
			new Inventory_Empty(), new Inventory_Apple(), new Inventory_ApplePie(), new Inventory_Blueberry(),
			new Inventory_Carrot(), new Inventory_CookedBearMeat(), new Inventory_CookedRabbitMeat(),
			new Inventory_FoundationSteps(), new Inventory_HoundMeat(), new Inventory_RadiationPill(),
			new Inventory_SteelIngot(), new Inventory_Stone(), new Inventory_Strawberry(), new Inventory_Wheat(),
			new Inventory_WolfSkin(), new Inventory_WoodLogs(), new Inventory_Potassium(), new Inventory_Iodine(),
			new Inventory_Longbow(), new Inventory_Arrow(), new Inventory_Firepit(), new Inventory_BearMeat(), new Inventory_IronOre(),
			new Inventory_WoodenChest(), new Inventory_Forge(), new Inventory_Hatchet()
		};
	}

	/// <summary>
	/// A new instance of the item named _name; an empty item for any other name.
	/// </summary>
	public static Inventory_Item getItemClass(string _name)
	{
		if(itemTypes == null)
		{
			itemTypes = new Dictionary<string, System.Type>();
			foreach(Inventory_Item _item in GetAllItems())
				itemTypes[_item.ItemName] = _item.GetType();
		}
		System.Type _type;
		if(_name == null || !itemTypes.TryGetValue(_name, out _type))
			_type = typeof(Inventory_Empty);
		return (Inventory_Item)System.Activator.CreateInstance(_type);
	}
}
