// Stand-in for NGUI's widgets: a label's text, a sprite's name and a grid's flags, kept for the
// start to show. Nothing is drawn.
using UnityEngine;

public class UIWidget : Behaviour
{
}

public class UILabel : UIWidget
{
	public string text	= "";
}

public class UISprite : UIWidget
{
	public string spriteName	= "";
}

public class UI2DSprite : UIWidget
{
}

public class UIGrid : Behaviour
{
	public bool repositionNow;
}
