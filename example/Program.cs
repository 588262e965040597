// The host's part, which Unity does for the game: builds the scene in code (the scene files are not
// written), runs the frame loop and reads commands, one a line, from standard input:
// wait SECONDS, send PATH METHOD [ARG], open PATH, close PATH, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;
using App;
using App.Data;
using App.Window;

// Frames pass only on a wait command, so nothing updates between other commands; the loop ends
// when ReadLine returns null at the end of input.
Scene.Load();
string line;
while( ( line = Console.ReadLine() ) != null )
{
	Scene.Command( line );
}

public static class Scene
{
	/// <summary>
	/// Builds every object of the game with its serialized fields set, as the scene would, then
	/// loads it.
	/// </summary>
	public static void Load()
	{
		// Engine.Load runs Build with loaded false, so SetActive and AddComponent inside it send
		// no Awake or OnEnable; afterwards it wakes each object that is active in the hierarchy.
		Engine.Load( Build );
	}

	private static void Build()
	{
		// Each asset is read once, and the same object goes to every field given it below.
		var text	= Asset< TextData >();
		var items	= Asset< ItemData >();
		var enemies	= Asset< EnemyData >();

		var managers	= Go( "Managers" );
		var source		= Add< AudioSource >( managers );
		Add< AudioManager >( managers,
			"se", Set( new AudioManager.SE(), "source", source, "enemyCountdown", Clip( "se_enemy_countdown" ), "enemyStatus", Clip( "se_enemy_status" ) ),
			"bgm", Set( new AudioManager.BGM(), "source", source, "mapAndArea", Clip( "bgm_map_and_area" ), "enemyAdvent", Clip( "bgm_enemy_advent" ) ) );
		Add< DataManager >( managers, "enemyData", enemies, "storeData", Asset< StoreData >() );
		Add< EnemyManager >( managers );
		Add< StoreManager >( managers );

		var title	= Go( "Title" );
		var message	= Go( "Message", title );
		var gimmick	= Go( "Gimmick", title );
		Add< TitleController >( title, "textData", text, "message", message, "gimmick", gimmick,
			"messageLabel", Add< UILabel >( message ), "gimmickLabel", Add< UILabel >( gimmick ), "gimmickCheckLabel", Add< UILabel >( Go( "Check", gimmick ) ) );

		// Map starts inactive, so Load wakes nothing in it; when Main.GameStartEvent activates it,
		// its components get Awake and OnEnable.
		var map		= Go( "Map", null, false );
		var cat		= Go( "CatTimer", map );
		Add< CatTimer >( cat, "timerLabel", Add< UILabel >( cat ), "icon", Go( "Icon", cat ) );
		var enemy	= Go( "EnemyTimer", map );
		Add< EnemyTimer >( enemy, "timerLabel", Add< UILabel >( enemy ) );
		var status	= Go( "Status", map );
		Add< Status >( status, "app", Add< UISprite >( Go( "App", status ) ), "mood", Add< Animator >( Go( "Mood", status ) ),
			"appNew", "app_new", "appPrefix", "app_level", "rareAppSuffix", "_rare",
			"adventEffect", Effect( "AdventEffect", status ), "levelUpEffect", Effect( "LevelUpEffect", status ),
			"moodWeak", Effect( "MoodWeak", status ), "moodMedium", Effect( "MoodMedium", status ), "moodStrong", Effect( "MoodStrong", status ) );
		var badge	= Go( "AlbumNew", map );
		Add< UISprite >( badge, "spriteName", "album_new" );
		Add< UIAlbumNew >( badge, "enemyData", enemies );
		var advent	= Go( "EnemyAdvent", map );
		Add< EnemyAdventSprite >( advent, "sprite", Add< UISprite >( advent, "spriteName", "map_normal" ), "normal", "map_normal", "enemyAdvent", "map_enemy_advent" );
		var up		= Go( "ItemUp", map );
		Add< ItemUpAnime >( up, "sprite", Go( "Sprite", up ).transform );

		// Prefabs is inactive, so the Cell template under it never wakes or ticks;
		// Object.Instantiate makes each copy a new root, outside Prefabs, so the copies do wake.
		var cell	= Go( "Cell", Go( "Prefabs", null, false ) );
		var prefab	= Add< App.Item >( cell, "label", Add< UILabel >( cell ) );
		var shop	= Go( "Shop", null, false );
		// Setting is a nonpublic nested type, so it is found by reflection, and CreateInstance
		// with true may use its nonpublic constructor.
		var setting	= typeof( ShopController ).GetNestedType( "Setting", BindingFlags.NonPublic );
		Func< string, string, object > tab	= ( grid, background ) => Set( Activator.CreateInstance( setting, true ),
			"_prefab", prefab, "_grid", Add< UIGrid >( Go( grid, shop ) ), "_bgSpriteName", background );
		Add< ShopController >( shop, "textData", text, "itemData", items, "enemyData", enemies, "background", Add< UISprite >( Go( "Background", shop ) ),
			"can", tab( "CanGrid", "shop_bg_can" ), "fish", tab( "FishGrid", "shop_bg_fish" ), "item", tab( "ItemGrid", "shop_bg_item" ) );
		Add< AlbumController >( Go( "Album", null, false ) );

		var windows	= Go( "Windows" );
		var tutorial	= Go( "Tutorial", windows );
		Add< TutorialWindow >( tutorial, "panel", Add< UISprite >( Go( "Panel", tutorial, false ) ) );
		var link	= Go( "Link", windows );
		Add< LinkWindow >( link, "panel", Go( "Panel", link, false ) );
		var dialog	= Go( "Message", windows );
		Add< MessageWindow >( dialog, "label", Add< UILabel >( Go( "Panel", dialog, false ) ) );
		var summon	= Go( "EnemySummonList", windows );
		Add< EnemySummonList >( summon, "enemyList", Go( "Enemies", summon, false ), "levelList", Go( "Levels", summon, false ) );

		// Main goes on Managers last, so the engine visits it after the other components there,
		// both on Load and on each frame.
		Add< Main >( managers, "title", title, "map", map, "shop", shop );
	}

	/// <summary>
	/// The constructor lists the object among the roots, and the parent setter removes it from
	/// there before adding it, so a null parent still leaves it listed only once.
	/// </summary>
	private static GameObject Go( string name, GameObject parent = null, bool active = true )
	{
		var go	= new GameObject( name );
		go.transform.parent	= parent?.transform;
		go.SetActive( active );
		return go;
	}

	private static T Add< T >( GameObject go, params object[] fields ) where T : Component
	{
		return (T)Set( go.AddComponent< T >(), fields );
	}

	/// <summary>
	/// Writes each name/value pair into the field of that name, private ones included, and returns
	/// target. GetField finds no private field of a base class; an unknown name throws
	/// NullReferenceException, and an odd argument count throws IndexOutOfRangeException.
	/// </summary>
	private static object Set( object target, params object[] fields )
	{
		for( var i = 0; i < fields.Length; i += 2 )
		{
			target.GetType().GetField( (string)fields[ i ], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ).SetValue( target, fields[ i + 1 ] );
		}
		return target;
	}

	/// <summary>
	/// A mood or advent effect: a sweep over three blank sprites.
	/// </summary>
	private static GameObject Effect( string name, GameObject parent )
	{
		var go	= Go( name, parent, false );
		var sprites	= new List< UI2DSprite >();
		for( var i = 0; i < 3; i++ )
		{
			sprites.Add( Add< UI2DSprite >( Go( "Sprite", go ) ) );
		}
		Add< StatusAnime >( go, "spriteList", sprites );
		return go;
	}

	private static AudioClip Clip( string name )
	{
		return new AudioClip { name = name };
	}

	private static T Asset< T >()
	{
		// Reads data/NAME.json from the program's folder, NAME being the type's name, so ItemData
		// reads data/ItemData.json.
		return JsonConvert.DeserializeObject< T >( File.ReadAllText( Path.Combine( AppContext.BaseDirectory, "data", typeof( T ).Name + ".json" ) ) );
	}

	public static void Command( string line )
	{
		// A line gives at most four words, and the fourth keeps the rest of the line, so send PATH
		// M hello world passes "hello world" as one argument.
		var words	= line.Split( ' ', 4, StringSplitOptions.RemoveEmptyEntries );
		// Paths start at the roots, and a number picks a child by index, so 0/1 is the first
		// root's second child.
		var go		= words.Length > 1 ? GameObject.Find( words[ 1 ] ) : null;
		switch( words.Length == 0 ? "" : words[ 0 ] )
		{
			case "":
				break;
			case "wait":
				// The invariant culture makes 0.5 mean half a second in any locale.
				Engine.Run( float.Parse( words[ 1 ], CultureInfo.InvariantCulture ) );
				break;
			case "show":
				Engine.roots.ForEach( a => Show( a.gameObject, "" ) );
				break;
			// A missing object or method name drops the line to default. With no fourth word the
			// value is null, which calls a method that takes no parameter.
			case "send" when go != null && words.Length > 2:
				go.SendMessage( words[ 2 ], words.Length > 3 ? Arg( words[ 3 ] ) : null );
				break;
			case "open" when go != null:
			case "close" when go != null:
				go.SetActive( words[ 0 ] == "open" );
				break;
			default:
				Console.WriteLine( "? " + line );
				break;
		}
	}

	private static object Arg( string word )
	{
		// Tries an int first, then a bool, and otherwise keeps the text: 3 gives 3, true gives
		// true, and Yes stays Yes.
		if( int.TryParse( word, out var number ) ) return number;
		if( bool.TryParse( word, out var flag ) ) return flag;
		return word;
	}

	/// <summary>
	/// An inactive object is skipped along with everything under it. A label reading Hi on
	/// Title/Message prints Title/Message "Hi".
	/// </summary>
	private static void Show( GameObject go, string path )
	{
		if( !go.activeSelf ) return;
		path	+= go.name;
		var shows	= "";
		foreach( var c in go.components )
		{
			shows	+= c switch
			{
				UILabel label		=> " \"" + label.text + "\"",
				UISprite sprite		=> " [" + sprite.spriteName + "]",
				Animator animator	=> " <" + animator.state + ">",
				_					=> ""
			};
			if( c is UIWidget { enabled: false } ) shows	+= " (disabled)";
		}
		// The scale shows only when x is not exactly 1, such as 0.5 halfway through a tween from 1
		// to 0.
		if( go.transform.localScale.x != 1f ) shows	+= " scale " + go.transform.localScale.x;
		Console.WriteLine( path + shows );
		go.transform.children.ForEach( a => Show( a.gameObject, path + "/" ) );
	}
}
