using UnityEngine;
using Core;
using Core.Extend;
using App.Archive;
using App.Data;
using App.Window;

namespace App
{
	public class ShopController : ControllerBase< ShopController >
	{
		//-----------------------------------------------
		#region SerializeField
		
		[SerializeField]
		private TextData	textData;
		
		[SerializeField]
		private ItemData	itemData;
		
		[SerializeField]
		private EnemyData	enemyData;
		
		[SerializeField]
		private UISprite	background;
		
		[SerializeField]
		private Setting		can;
		
		[SerializeField]
		private Setting		fish;
		
		[SerializeField]
		private Setting		item;
		
		#endregion
		//-----------------------------------------------
		#region Field
		
		private Setting		_activeSetting;
		
		[System.Serializable]
		private class Setting
		{
			[SerializeField]
			private Item	_prefab;
			
			[SerializeField]
			private UIGrid	_grid;
			
			[SerializeField]
			private string	_bgSpriteName;
			
			public Item prefab	{ get { return _prefab; } }
			public UIGrid grid	{ get { return _grid; } }
			
			public string bgSpriteName	{ get { return _bgSpriteName; } }
		}
		
		private void Start()
		{
			CreateItemList( itemData.canList, can );
			CreateItemList( itemData.fishList, fish );
			CreateItemList( itemData.itemList, item );		
			
			UnsetItem( can );
			UnsetItem( fish );
			UnsetItem( item );
			
			SetItemEvent();
		}
		
		#endregion
		//-----------------------------------------------
		#region Complete

		private void OnEnable()
		{
			Core.Singleton< TutorialWindow >.Instance.Open( 7, true );
			
			var	before	= TimeManager.now;
			Core.Singleton< LinkWindow >.Instance
				.Open
				(
					() =>
					{
						Core.Singleton< StoreManager >.Instance
							.Check
							(
								result =>
								{
									StartCoroutine
									(
										Tools.Coroutine.Delay
										(
											TimeManager.now < before + TimeManager.seconds ? 0.5f : 0f,
											() => Core.Singleton< LinkWindow >.Instance.Close()
										)
									);
								}
							);
					}
				);
				
			if( Enemy.Active == false )
			{
				Core.Singleton< AudioManager >.Instance.bgm.MapAndArea();
			}
			else
			{
				Core.Singleton< AudioManager >.Instance.bgm.EnemyAdvent();
			}
		}
		
		private void OnDisable()
		{
			StopAllCoroutines();
			
			if( Core.Singleton< LinkWindow >.Instance.open )
			{
				Core.Singleton< LinkWindow >.Instance.Close();
			}
		}
		
		#endregion
		//-----------------------------------------------
		#region Logic
		
		private void CreateItemList( System.Collections.Generic.List< ItemData.Item > list, Setting setting )
		{
			list.ForEach
			(
				a =>
				{
					var go	= Tools.CreateObject( setting.prefab.gameObject, setting.grid.gameObject );
					go.GetComponent< Item >().Init( a );
				}
			);
			
			setting.grid.enabled		= true;
			setting.grid.repositionNow	= true;
		}
		
		private void SetItem( Setting setting )
		{
			if( _activeSetting != setting )
			{
				if( _activeSetting != null )
				{
					UnsetItem( _activeSetting );
				}
				
				_activeSetting	= setting;
				
				setting.grid.gameObject.SetActive( true );
				background.spriteName	= setting.bgSpriteName; 
			}
		}
		
		private void UnsetItem( Setting setting )
		{
			setting.grid.gameObject.SetActive( false );
		}
		
		#endregion
		#region Event
		
		public void SetCanEvent()
		{
			SetItem( can );
		}

		public void SetFishEvent()
		{
			SetItem( fish );
		}
		
		public void SetItemEvent()
		{
			SetItem( item );
		}
		
		public void SelectEnemySummon( int level )
		{
			var data	= itemData.itemList.Find( a => a.type == ItemData.Type.EnemySummonGroup );
			if( Player.level >= level )
			{
				OpenWindow
				(
					string.Format( textData.GetText( "Shop_WindowEnemySummonGroup" ), level ),
					() =>
					{	
						Core.Singleton< MessageWindow >.Instance
							.Close
							(
								() =>
								{
									var list	= enemyData.EnemyList.FindAll( a => a.Level == level );
									var enemy	= list[ Tools.Random.Int( list.Count ) ];
									
									Core.Singleton< EnemyManager >.Instance.CreateEnemy( enemy );
									Archive.Item.SubFish( data.cost );
									
									Core.Singleton< EnemySummonList >.Instance
										.Close( Core.Singleton< Main >.Instance.OpenMapEvent );
									GoogleAnalytics.instance.LogScreen("03-3-1 maneki");
								}
							);
					},
					Core.Singleton< MessageWindow >.Instance.Close
				);
			}
			else
			{
				Debug.LogError( "Error: Archive.Player.level >= level" );
			}
		}
		
		public void SelectEnemySummon( EnemyData.Enemy enemy )
		{
			var data	= itemData.itemList.Find( a => a.type == ItemData.Type.EnemySummon );
			if( Enemy.GetCaptureNum( enemy.Id ) > 0 )
			{
				OpenWindow
				(
					string.Format( textData.GetText( "Shop_WindowEnemySummon" ), enemy.Name ),
					() =>
					{	
						Core.Singleton< MessageWindow >.Instance
							.Close
							(
								() =>
								{
									Core.Singleton< EnemyManager >.Instance.CreateEnemy( enemy );
									Archive.Item.SubFish( data.cost );
									
									Core.Singleton< EnemySummonList >.Instance
										.Close( Core.Singleton< Main >.Instance.OpenMapEvent );
									GoogleAnalytics.instance.LogScreen("03-3-2 manekiDX");
								}
							);
					},
					Core.Singleton< MessageWindow >.Instance.Close
				);
			}
			else
			{
				Debug.LogError( "Error: Archive.Enemy.GetCaptureNum(enemy.Id) > 0" );
			}
		}
		
		private void OpenWindow( string msg, System.Action yes, System.Action no )
		{
			Core.Singleton< MessageWindow >.Instance.Set( msg, MessageWindow.Type.YesNo, yes, no );
			Core.Singleton< MessageWindow >.Instance.Open();	
		}
		
		public void Purchase( ItemData.Item item )
		{
			if( item.kind == ItemData.Kind.Can )
			{
				var before	= TimeManager.now;
				Core.Singleton< LinkWindow >.Instance
					.Open
					(
						() =>
						{
							var data	= Core.Singleton< DataManager >.Instance.storeData.itemList.Find( a => a.id == item.id );
							var id		= "";
#if UNITY_ANDROID
							id	= data.androidProductId;
#endif
							Core.Singleton< StoreManager >.Instance
								.Purchase
								(
									id,
									result =>
									{
										StartCoroutine
										(
											Tools.Coroutine.Delay
											(
												TimeManager.now < before + TimeManager.seconds ? 0.5f : 0f,
												() =>
												{
													Core.Singleton< LinkWindow >.Instance.Close();
													if( result )
													{
														Archive.Item.AddCan( item.num );
														string str = string.Empty;
														switch(item.id)
														{
															case 1:
																str = "koban x3";
																break;
															case 2:
																str = "koban x10";
																break;
															case 3:
																str = "koban x30";
																break;														
															case 4:
																str = "koban x60";
																break;
															default:
																str = "koban error";
																break;
														}
														GoogleAnalytics.instance.LogScreen(str);
													}
												}
											)
										);
									}
								);
						}
					);	
			}
			else if( item.kind == ItemData.Kind.Fish && item.cost <= Archive.Item.CanNum )
			{
				OpenWindow
				(
					string.Format( textData.GetText( "Shop_WindowFish" ), item.cost, item.num ),
					() =>
					{	
						Archive.Item.AddFish( item.num );
						Archive.Item.SubCan( item.cost );
						
						Core.Singleton< MessageWindow >.Instance.Close();
						string str = string.Empty;
						switch(item.id)
						{
							case 1:
								str = "niboshi 200";
								break;
							case 2:
								str = "niboshi 1100";
								break;
							case 3:
								str = "niboshi 2400";
								break;
							case 4:
								str = "niboshi 6500";
								break;
							default:
								str = "niboshi error";
								break;
						}
						GoogleAnalytics.instance.LogScreen(str);
					},
					Core.Singleton< MessageWindow >.Instance.Close
				);
			}
			else if( item.kind == ItemData.Kind.Item && item.cost <= Archive.Item.FishNum )
			{
				switch( item.type )
				{
					case ItemData.Type.EnemySummon:
						if( Enemy.Active == false )
						{
							Core.Singleton< EnemySummonList >.Instance.EnemySummon();
						}
						break;
					case ItemData.Type.EnemySummonGroup:
						if( Enemy.Active == false )
						{
							Core.Singleton< EnemySummonList >.Instance.EnemySummonGroup();
						}
						break;
					case ItemData.Type.CatSummon:
						if( Archive.Item.CatSummon == false )
						{
							OpenWindow
							(
								textData.GetText( "Shop_WindowCatSummon" ),
								() =>
								{
									Archive.Item.CatSummon			= true;
									Archive.Item.CatSummonStartTime = TimeManager.nowTime;
									Archive.Item.CatSummonStopTime	= Archive.Item.CatSummonStartTime;
									Archive.Item.SubFish( item.cost );
									
									Core.Singleton< MessageWindow >.Instance.Close();
									GoogleAnalytics.instance.LogScreen("03-3-3 suzu");
								},
								Core.Singleton< MessageWindow >.Instance.Close
							);
						}
						break;
					default:
						break;
				}
			}
		}
		
		#endregion

	}
}
