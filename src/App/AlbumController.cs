/*
 * An empty component for the album screen; everything it has comes from Core.Singleton.
 */
namespace App
{
	public class AlbumController : Core.Singleton< AlbumController >
	{
	}
}
