/*
 * Declares nine screen-region positions and a small index/distance/name record.
 */
using UnityEngine;

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,
	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}

struct casthit
{
	public int index;
	public float distance;
	public string name;
}
