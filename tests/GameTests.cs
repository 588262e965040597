/*
 * End-to-end tests for the game. Each test wipes PlayerPrefs, seeds a save from "key=value" pairs,
 * loads the scene and drives it with text commands passed to Scene.Command. Checks go against UI
 * objects found by hierarchy path, against archive values, and against lines written to the
 * console. Map and Shop build on Start: they send the game-start event, optionally open the shop,
 * then wait briefly. Parallel runs are turned off because PlayerPrefs, the console writer and the
 * singletons are shared across the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using App;
using App.Archive;
using Item = App.Archive.Item;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// Each test starts the game as the start does, on a save of its own, and drives it with its commands.
public class GameTests
{
	/// <summary>
	/// Collects all console output from the constructor on. xUnit builds a new instance for each
	/// test, so Count only sees lines written during the current test.
	/// </summary>
	private readonly StringWriter printed	= new StringWriter();

	public GameTests()
	{
		// Console.SetOut is global, so the last test constructed owns the output. This is one
		// reason tests must not run in parallel.
		Console.SetOut( printed );
		// Clears leftovers from earlier tests so each one sees only its own seeded save.
		PlayerPrefs.DeleteAll();
	}

	/// Saves "key=value ..." and starts the game.
	private static void Start( string save = "" )
	{
		// An empty save yields no pairs, and the scene loads on a fresh save. Each pair must
		// contain '='. For example, "Item.FishNum=500 Enemy.CaptureNum.4=1" stores two string
		// values.
		foreach( var pair in save.Split( ' ', StringSplitOptions.RemoveEmptyEntries ) )
		{
			PlayerPrefs.SetString( pair.Split( '=' )[ 0 ], pair.Split( '=' )[ 1 ] );
		}
		// Loading comes after seeding so the scene reads the prepared values.
		Scene.Load();
	}

	/// Starts on the map, with the shop open when asked.
	private static void Map( string save = "", string shop = "" )
	{
		Start( save );
		// The shop argument is spliced in as its own command ending in "; ". Shop() therefore runs
		// "send Managers GameStartEvent; open Shop; wait 0.05".
		Run( "send Managers GameStartEvent; " + shop + "wait 0.05" );
	}

	private static void Shop( string save = "" ) => Map( save, "open Shop; " );

	private static void Run( string commands )
	{
		// Each command is trimmed, so spaces around ';' in the test strings do not matter.
		foreach( var command in commands.Split( ';' ) ) Scene.Command( command.Trim() );
	}

	private static GameObject Find( string path ) => GameObject.Find( path );

	private static string Text( string path ) => Find( path ).GetComponent< UILabel >().text;

	private static string Sprite( string path ) => Find( path ).GetComponent< UISprite >().spriteName;

	private static bool Shown( string path ) => Find( path ).activeInHierarchy;

	/// <summary>
	/// Splitting on the text gives one more piece than there are matches. For example, "a X b X"
	/// split on "X" gives 3 pieces, so the count is 2.
	/// </summary>
	private int Count( string text ) => printed.ToString().Split( text ).Length - 1;

	[Fact]
	public void Title_EarlyTapIgnored_FirstStartAsksGimmick_ThenMapShown()
	{
		Start();
		// A tap 0.2 s in must leave the message up. A later tap about 0.5 s in must close it and,
		// with no boot count saved, ask about the gimmick.
		Run( "wait 0.2; send Title OnClick; wait 0.1" );
		Assert.True( Shown( "Title/Message" ) );
		Run( "wait 0.3; send Title OnClick; wait 0.4" );
		Assert.False( Shown( "Title/Message" ) );
		Assert.Equal( "Turn on the vibration gimmick?", Text( "Title/Gimmick" ) );
		Run( "send Title GimmickYesButton; wait 0.05" );
		Assert.True( Setting.Gimmick );
		Assert.True( Shown( "Map" ) );
	}

	[Fact]
	public void Title_LaterStart_ClosesByItselfAndStartsAtOnce()
	{
		// A saved boot count of 1 marks a later start. The title must close by itself within about
		// 2.7 s, and the count rises to 2.
		Start( "Setting.BootCount=1" );
		Run( "wait 2.3" );
		Assert.True( Shown( "Title/Message" ) );
		Run( "wait 0.4" );
		Assert.True( Shown( "Map" ) );
		Assert.Equal( 2, Setting.BootCount );
	}

	[Fact]
	public void ShopOpening_ShowsTutorialOnce_ChecksStore_BgmByEnemy_ItemTabFirst()
	{
		Shop();
		Assert.Equal( "tutorial_7", Sprite( "Windows/Tutorial/Panel" ) );
		Assert.True( Shown( "Windows/Link/Panel" ) );
		Assert.Equal( 1, Count( "Store: check" ) );
		Assert.Equal( 1, Count( "Sound: bgm_map_and_area" ) );
		Assert.Equal( "shop_bg_item", Sprite( "Shop/Background" ) );
		Assert.Equal( "CatSummon x1: 100", Text( "Shop/ItemGrid/2" ) );
		Run( "wait 0.6" );
		Assert.False( Shown( "Windows/Link/Panel" ) );

		// Dismissing the tutorial before closing means the reopened shop must not show it. The
		// enemy flag is set directly in PlayerPrefs between the two openings.
		Run( "send Windows/Tutorial OnClick; close Shop" );
		PlayerPrefs.SetInt( "Enemy.Active", 1 );
		Run( "open Shop; wait 0.05" );
		Assert.False( Shown( "Windows/Tutorial/Panel" ) );
		Assert.Equal( 1, Count( "Sound: bgm_enemy_advent" ) );
	}

	[Fact]
	public void ShopTabs_SwitchGridAndBackground()
	{
		Shop();
		Run( "send Shop SetCanEvent" );
		Assert.True( Shown( "Shop/CanGrid" ) );
		Assert.Equal( "shop_bg_can", Sprite( "Shop/Background" ) );
	}

	[Fact]
	public void BuyingCans_UnpaidAddsNothing_PaidAddsTheCans()
	{
		Shop( "Item.CanNum=5" );
		Run( "send Shop/CanGrid/0 OnClick; wait 0.6" );
		Assert.Equal( 1, Count( "Store: purchase can_3 unpaid" ) );
		Assert.Equal( 5, Item.CanNum );

		// Turning on paid switches the store from the unpaid path, which adds nothing. Slot 3 then
		// adds 60 cans: 5 + 60 = 65.
		Core.Singleton< StoreManager >.Instance.paid	= true;
		Run( "send Shop/CanGrid/3 OnClick; wait 0.6" );
		Assert.Equal( 65, Item.CanNum );
		Assert.Equal( 1, Count( "Analytics: koban x60" ) );
	}

	[Fact]
	public void BuyingFish_ConfirmedSpendsCans_TooFewCansDoesNothing()
	{
		// Six cans cover exactly one trade of 5, leaving 1. The third click then cannot afford the
		// trade and opens no dialog.
		Shop( "Item.CanNum=6" );
		Run( "send Shop/FishGrid/1 OnClick" );
		Assert.Equal( "Trade 5 cans for 1100 fish?", Text( "Windows/Message/Panel" ) );
		Run( "send Windows/Message NoButton" );
		Assert.False( Shown( "Windows/Message/Panel" ) );
		Run( "send Shop/FishGrid/1 OnClick; send Windows/Message YesButton" );
		Assert.Equal( 1100, Item.FishNum );
		Assert.Equal( 1, Item.CanNum );
		Assert.Equal( 1, Count( "Analytics: niboshi 1100" ) );
		Run( "send Shop/FishGrid/1 OnClick" );
		Assert.False( Shown( "Windows/Message/Panel" ) );
	}

	[Fact]
	public void CatSummon_StartsTheBellOnce()
	{
		// The summon costs 100 fish: 250 − 100 = 150. A second click while the bell runs opens no
		// dialog.
		Shop( "Item.FishNum=250" );
		Run( "send Shop/ItemGrid/2 OnClick; send Windows/Message YesButton" );
		Assert.True( Item.CatSummon );
		// The start time is stamped with the current time, so it lies within a second of now.
		Assert.InRange( TimeManager.nowTime - Item.CatSummonStartTime, 0, 1 );
		Assert.Equal( 150, Item.FishNum );
		Run( "send Shop/ItemGrid/2 OnClick" );
		Assert.False( Shown( "Windows/Message/Panel" ) );
	}

	[Fact]
	public void EnemySummonByLevel_AboveThePlayersLevelLogs_OwnLevelAppearsAndClosesTheShop()
	{
		// Level 2 is above the new player's level and only logs the failed check. Level 1 is
		// accepted, costs 300 fish (500 − 300 = 200) and returns to the map.
		Shop( "Item.FishNum=500" );
		Run( "send Shop/ItemGrid/0 OnClick; send Shop SelectEnemySummon 2" );
		Assert.Equal( 1, Count( "ERROR Error: Archive.Player.level >= level" ) );
		Assert.False( Shown( "Windows/Message/Panel" ) );
		Run( "send Shop SelectEnemySummon 1; send Windows/Message YesButton" );
		Assert.True( Enemy.Active );
		Assert.InRange( Enemy.Id, 1, 2 );
		Assert.Equal( 200, Item.FishNum );
		Assert.False( Shown( "Shop" ) );
		Assert.True( Shown( "Map" ) );
	}

	[Fact]
	public void EnemySummonDX_NeverCapturedLogs_CapturedAppears()
	{
		// Only enemy 4 has a capture saved, so choosing 3 fails its capture check. The DX summon
		// costs all 500 fish.
		Shop( "Item.FishNum=500 Enemy.CaptureNum.4=1" );
		Run( "send Shop/ItemGrid/1 OnClick; send Windows/EnemySummonList SelectEnemy 3" );
		Assert.Equal( 1, Count( "ERROR Error: Archive.Enemy.GetCaptureNum(enemy.Id) > 0" ) );
		Run( "send Windows/EnemySummonList SelectEnemy 4" );
		Assert.Equal( "Summon Boss Dog?", Text( "Windows/Message/Panel" ) );
		Run( "send Windows/Message YesButton" );
		Assert.Equal( 4, Enemy.Id );
		Assert.Equal( 0, Item.FishNum );
	}

	[Fact]
	public void CatTimer_CountsDownTheBell_ZeroWhenOver_HiddenForEnemyOrPause()
	{
		// Set before Map so the timer reads them at start. With 15.5 s gone, the label is expected
		// to read 00:44. A start 100 s back is past the end and shows 00:00.
		Item.CatSummon	= true;
		Item.CatSummonStartTime	= TimeManager.nowTime - 15.5;
		Map();
		Assert.Equal( "00:44", Text( "Map/CatTimer" ) );
		Item.CatSummonStartTime	= TimeManager.nowTime - 100;
		Run( "wait 0.05" );
		Assert.Equal( "00:00", Text( "Map/CatTimer" ) );
		Core.Singleton< Main >.Instance.pause	= true;
		Run( "wait 0.05" );
		Assert.False( Shown( "Map/CatTimer/Icon" ) );
		Core.Singleton< Main >.Instance.pause	= false;
		PlayerPrefs.SetInt( "Enemy.Active", 1 );
		Run( "wait 0.05" );
		Assert.False( Shown( "Map/CatTimer/Icon" ) );
	}

	[Fact]
	public void EnemyTimer_CountsToEscape_SoundOnceASecondToZero()
	{
		Enemy.Active		= true;
		// Escape lies 2.6 s ahead, so the label starts at 00:02. Over 3.5 s, the countdown sound
		// must play three times before the label reaches zero.
		Enemy.EscapeTime	= TimeManager.nowTime + 2.6;
		Map();
		Assert.Equal( "00:02", Text( "Map/EnemyTimer" ) );
		Run( "wait 3.5" );
		Assert.Equal( "00:00", Text( "Map/EnemyTimer" ) );
		Assert.Equal( 3, Count( "Sound: se_enemy_countdown" ) );
	}

	[Fact]
	public void Status_EnemySprite_MoodByLottery_SoundOnChangeOnly_HiddenByAlbum()
	{
		// A lottery value of 1 gives the weak mood with no sound. Changing it to 3 must play the
		// status sound exactly once.
		Map( "Enemy.LotteryNum=1" );
		Assert.Equal( "status_mood_weak", Find( "Map/Status/Mood" ).GetComponent< Animator >().state );
		Assert.Equal( 0, Count( "Sound: se_enemy_status" ) );
		PlayerPrefs.SetInt( "Enemy.LotteryNum", 3 );
		Run( "wait 0.05" );
		Assert.Equal( 1, Count( "Sound: se_enemy_status" ) );
		Assert.True( Shown( "Map/Status/MoodMedium" ) );
		Run( "open Album; wait 0.05" );
		Assert.False( Shown( "Map/Status/Mood" ) );
		Run( "close Album" );

		PlayerPrefs.SetInt( "Enemy.Active", 1 );
		// Enemy 3 with no captures shows app_new. Two captures switch the sprite to app_level2.
		PlayerPrefs.SetInt( "Enemy.Id", 3 );
		Run( "wait 0.05" );
		Assert.Equal( "app_new", Sprite( "Map/Status/App" ) );
		PlayerPrefs.SetInt( "Enemy.CaptureNum.3", 2 );
		Run( "wait 0.05" );
		Assert.Equal( "app_level2", Sprite( "Map/Status/App" ) );
	}

	[Fact]
	public void AlbumBadge_ShownWhileACaptureIsUnseen()
	{
		Map( "Enemy.CaptureNum.2=1" );
		Assert.True( Find( "Map/AlbumNew" ).GetComponent< UISprite >().enabled );
		// Marking capture 2 as seen must clear the badge within 0.8 s.
		PlayerPrefs.SetInt( "Enemy.SawAlbum.2", 1 );
		Run( "wait 0.8" );
		Assert.False( Find( "Map/AlbumNew" ).GetComponent< UISprite >().enabled );
	}

	[Fact]
	public void SmallAnimations_WorkWhenSent()
	{
		Map();
		Run( "send Map/EnemyAdvent Set true" );
		Assert.Equal( "map_enemy_advent", Sprite( "Map/EnemyAdvent" ) );
		Run( "send Map/ItemUp Play; wait 0.03" );
		Assert.True( Find( "Map/ItemUp/Sprite" ).transform.localScale.x > 1f );
		Run( "send Map/ItemUp Stop" );
		Assert.Equal( 1f, Find( "Map/ItemUp/Sprite" ).transform.localScale.x );
		Run( "open Map/Status/AdventEffect; wait 0.4" );
		Assert.False( Find( "Map/Status/AdventEffect" ).activeSelf );
	}

	[Fact]
	public void Singleton_SecondInstanceLogsAndTakesTheSlot()
	{
		Start();
		// Taken as a baseline because Start may already have logged this line. The new Main must
		// add one log and replace the instance.
		var before	= Count( "ERROR App.Main instance is already exists." );
		var second	= new GameObject( "Second" ).AddComponent< Main >();
		Assert.Equal( before + 1, Count( "ERROR App.Main instance is already exists." ) );
		Assert.Same( second, Core.Singleton< Main >.Instance );
	}
}
