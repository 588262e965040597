// Stand-in for NGUI's TweenScale and EventDelegate: scales an object over a time on the frame loop,
// then runs the finish callbacks.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	private readonly Callback callback;

	public EventDelegate( Callback call )
	{
		callback	= call;
	}

	public void Execute()
	{
		callback();
	}
}

public class TweenScale : MonoBehaviour
{
	public List< EventDelegate > onFinished	= new List< EventDelegate >();

	private Vector3	from, to;

	private float	duration, elapsed;

	public static TweenScale Begin( GameObject go, float duration, Vector3 scale )
	{
		var tween		= go.GetComponent< TweenScale >() ?? go.AddComponent< TweenScale >();
		tween.from		= go.transform.localScale;
		tween.to		= scale;
		tween.duration	= duration;
		tween.elapsed	= 0f;
		tween.enabled	= true;
		return tween;
	}

	private void Update()
	{
		elapsed	+= Time.deltaTime;
		var k	= System.Math.Min( 1f, elapsed / duration );
		transform.localScale	= new Vector3( from.x + ( to.x - from.x ) * k, from.y + ( to.y - from.y ) * k, from.z + ( to.z - from.z ) * k );
		if( k >= 1f )
		{
			enabled	= false;
			foreach( var a in onFinished.ToArray() ) a.Execute();
		}
	}
}
