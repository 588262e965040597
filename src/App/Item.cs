/*
 * A shop cell: Init shows an item's type, or its kind for plain goods, with its count and cost,
 * and a click asks ShopController to buy it.
 */
using UnityEngine;
using App.Data;

namespace App
{
	public class Item : MonoBehaviour
	{
		[SerializeField]
		private UILabel			label;
		
		private ItemData.Item	item;
		
		public void Init( ItemData.Item item )
		{
			this.item	= item;
			// The cast to object gives both enums one type for the conditional; a Can with type
			// None, num 3 and cost 100 shows Can x3: 100.
			label.text	= string.Format( "{0} x{1}: {2}", item.type == ItemData.Type.None ? (object)item.kind : item.type, item.num, item.cost );
		}
		
		private void OnClick()
		{
			Core.Singleton< ShopController >.Instance.Purchase( item );
		}
	}
}
